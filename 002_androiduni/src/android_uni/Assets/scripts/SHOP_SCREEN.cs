/*
 * Screen animation that builds itself from meta display object (1, 8).
 */
using System;
using UnityEngine;

[Serializable]
public class SHOP_SCREEN : FlashAnimation
{
  public SHOP_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 8));
  }
}
