/*
 * Button that builds its display from meta display object (1, 132).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_CANCEL : ButtonSelect
{
  public BTN_CANCEL()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 132));
  }
}
