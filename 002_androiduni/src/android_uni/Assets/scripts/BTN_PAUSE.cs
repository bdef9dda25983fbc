/*
 * Button that builds its display from meta display object (1, 144).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_PAUSE : ButtonSelect
{
  public BTN_PAUSE()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 144));
  }
}
