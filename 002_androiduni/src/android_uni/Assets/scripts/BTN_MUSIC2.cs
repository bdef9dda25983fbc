/*
 * Button that builds its display from meta display object (1, 139).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_MUSIC2 : ButtonSelect
{
  public BTN_MUSIC2()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 139));
  }
}
