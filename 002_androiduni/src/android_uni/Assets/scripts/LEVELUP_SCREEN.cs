/*
 * Screen animation that builds itself from meta display object (1, 3).
 */
using System;
using UnityEngine;

[Serializable]
public class LEVELUP_SCREEN : FlashAnimation
{
  public LEVELUP_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 3));
  }
}
