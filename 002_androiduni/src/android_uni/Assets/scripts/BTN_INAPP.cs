/*
 * Button that builds its display from meta display object (1, 136).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_INAPP : ButtonSelect
{
  public BTN_INAPP()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 136));
  }
}
