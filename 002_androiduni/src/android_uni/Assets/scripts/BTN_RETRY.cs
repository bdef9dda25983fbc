/*
 * Button that builds its display from meta display object (1, 145).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_RETRY : ButtonSelect
{
  public BTN_RETRY()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 145));
  }
}
