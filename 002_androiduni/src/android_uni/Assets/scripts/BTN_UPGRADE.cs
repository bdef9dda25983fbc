/*
 * Button that builds its display from meta display object (1, 148).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_UPGRADE : ButtonSelect
{
  public BTN_UPGRADE()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 148));
  }
}
