/*
 * Screen animation that builds itself from meta display object (1, 10).
 */
using System;
using UnityEngine;

[Serializable]
public class TUTO_SCREEN : FlashAnimation
{
  public TUTO_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 10));
  }
}
