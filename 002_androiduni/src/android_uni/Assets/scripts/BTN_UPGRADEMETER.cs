/*
 * Button that builds its display from meta display object (1, 149).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_UPGRADEMETER : ButtonSelect
{
  public BTN_UPGRADEMETER()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 149));
  }
}
