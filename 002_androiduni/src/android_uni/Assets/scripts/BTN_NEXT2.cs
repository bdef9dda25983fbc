/*
 * Button that builds its display from meta display object (1, 141).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_NEXT2 : ButtonSelect
{
  public BTN_NEXT2()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 141));
  }
}
