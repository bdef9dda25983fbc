/*
 * Button that builds its display from meta display object (1, 146).
 */
using System;
using UnityEngine;

[Serializable]
public class BTN_SOUND2 : ButtonSelect
{
  public BTN_SOUND2()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 146));
  }
}
