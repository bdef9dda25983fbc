/*
 * Button that builds its display from meta display object (1, 134).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_FBPLUS : ButtonSelect
{
  public BTN_FBPLUS()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 134));
  }
}
