/*
 * Animation that builds itself from meta display object (0, 4) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CLOUD : FlashAnimation
{
  public FX_CLOUD()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 4));
  }
}
