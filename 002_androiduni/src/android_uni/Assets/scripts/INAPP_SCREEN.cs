/*
 * Screen animation that builds itself from meta display object (1, 1).
 */
using System;
using UnityEngine;

[Serializable]
public class INAPP_SCREEN : FlashAnimation
{
  public INAPP_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 1));
  }
}
