/*
 * Button that builds its display from meta display object (1, 137).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_MOREGAMES : ButtonSelect
{
  public BTN_MOREGAMES()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 137));
  }
}
