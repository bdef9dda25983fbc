/*
 * Button that builds its display from meta display object (1, 142).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_NO : ButtonSelect
{
  public BTN_NO()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 142));
  }
}
