/*
 * Button that builds its display from meta display object (1, 143).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_OK : ButtonSelect
{
  public BTN_OK()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 143));
  }
}
