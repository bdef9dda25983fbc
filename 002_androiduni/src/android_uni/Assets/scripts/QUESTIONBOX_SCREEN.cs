/*
 * Screen animation that builds itself from meta display object (1, 7).
 */
using System;
using UnityEngine;

[Serializable]
public class QUESTIONBOX_SCREEN : FlashAnimation
{
  public QUESTIONBOX_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 7));
  }
}
