/*
 * Screen animation that builds itself from meta display object (1, 0).
 */
using System;
using UnityEngine;

[Serializable]
public class GAMEOVER_SCREEN : FlashAnimation
{
  public GAMEOVER_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 0));
  }
}
