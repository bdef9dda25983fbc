/*
 * Button that builds its display from meta display object (1, 147).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_START : ButtonSelect
{
  public BTN_START()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 147));
  }
}
