/*
 * Button that builds its display from meta display object (1, 133).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_ERASEALL : ButtonSelect
{
  public BTN_ERASEALL()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 133));
  }
}
