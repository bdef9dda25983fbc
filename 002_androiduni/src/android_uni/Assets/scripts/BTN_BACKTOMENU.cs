/*
 * Button that builds its display from meta display object (1, 131).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_BACKTOMENU : ButtonSelect
{
  public BTN_BACKTOMENU()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 131));
  }
}
