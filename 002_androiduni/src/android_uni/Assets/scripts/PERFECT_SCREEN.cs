/*
 * Screen animation that builds itself from meta display object (1, 6).
 */
using System;
using UnityEngine;

[Serializable]
public class PERFECT_SCREEN : FlashAnimation
{
  public PERFECT_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 6));
  }
}
