/*
 * Animation that builds itself from meta display object (0, 5) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CLOUD2 : FlashAnimation
{
  public FX_CLOUD2()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 5));
  }
}
