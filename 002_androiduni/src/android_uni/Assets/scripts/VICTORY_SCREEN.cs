/*
 * Screen animation that builds itself from meta display object (1, 11).
 */
using System;
using UnityEngine;

[Serializable]
public class VICTORY_SCREEN : FlashAnimation
{
  public VICTORY_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 11));
  }
}
