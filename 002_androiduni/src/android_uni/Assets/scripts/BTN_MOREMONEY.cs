/*
 * Button that builds its display from meta display object (1, 138).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_MOREMONEY : ButtonSelect
{
  public BTN_MOREMONEY()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 138));
  }
}
