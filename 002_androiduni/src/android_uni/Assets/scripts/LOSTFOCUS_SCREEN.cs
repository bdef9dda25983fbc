/*
 * Screen animation that builds itself from meta display object (1, 4).
 */
using System;
using UnityEngine;

[Serializable]
public class LOSTFOCUS_SCREEN : FlashAnimation
{
  public LOSTFOCUS_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 4));
  }
}
