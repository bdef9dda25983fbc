/*
 * Animation that builds itself from meta display object (0, 8) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_ROCKET : FlashAnimation
{
  public FX_ROCKET()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 8));
  }
}
