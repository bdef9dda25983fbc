/*
 * Button that builds its display from meta display object (1, 135).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_HIGHSCOREGC : ButtonSelect
{
  public BTN_HIGHSCOREGC()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 135));
  }
}
