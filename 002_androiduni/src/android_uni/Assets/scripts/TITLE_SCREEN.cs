/*
 * Screen animation that builds itself from meta display object (1, 9).
 */
using System;
using UnityEngine;

[Serializable]
public class TITLE_SCREEN : FlashAnimation
{
  public TITLE_SCREEN()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(1, 9));
  }
}
