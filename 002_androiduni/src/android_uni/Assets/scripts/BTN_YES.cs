/*
 * Button that builds its display from meta display object (1, 151).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_YES : ButtonSelect
{
  public BTN_YES()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 151));
  }
}
