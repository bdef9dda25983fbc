/*
 * Button that builds its display from meta display object (1, 150).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_X : ButtonSelect
{
  public BTN_X()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 150));
  }
}
