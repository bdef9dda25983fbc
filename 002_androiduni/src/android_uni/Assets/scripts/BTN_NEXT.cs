/*
 * Button that builds its display from meta display object (1, 140).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_NEXT : ButtonSelect
{
  public BTN_NEXT()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 140));
  }
}
