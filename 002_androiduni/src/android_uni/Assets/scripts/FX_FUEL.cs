/*
 * Animation that builds itself from meta display object (0, 7) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_FUEL : FlashAnimation
{
  public FX_FUEL()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 7));
  }
}
