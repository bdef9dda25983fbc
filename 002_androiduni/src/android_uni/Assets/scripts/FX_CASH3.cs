/*
 * Animation that builds itself from meta display object (0, 3) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CASH3 : FlashAnimation
{
  public FX_CASH3()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 3));
  }
}
