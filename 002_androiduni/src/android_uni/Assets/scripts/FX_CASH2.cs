/*
 * Animation that builds itself from meta display object (0, 2) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CASH2 : FlashAnimation
{
  public FX_CASH2()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 2));
  }
}
