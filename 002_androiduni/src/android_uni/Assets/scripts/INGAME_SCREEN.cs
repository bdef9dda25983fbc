/*
 * Screen animation that builds itself from meta display object (1, 2).
 */
using System;
using UnityEngine;

[Serializable]
public class INGAME_SCREEN : FlashAnimation
{
  public INGAME_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 2));
  }
}
