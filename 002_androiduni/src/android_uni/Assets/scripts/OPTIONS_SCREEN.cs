/*
 * Screen animation that builds itself from meta display object (1, 5).
 */
using System;
using UnityEngine;

[Serializable]
public class OPTIONS_SCREEN : FlashAnimation
{
  public OPTIONS_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 5));
  }
}
