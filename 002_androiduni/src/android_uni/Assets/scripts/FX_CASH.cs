/*
 * Animation that builds itself from meta display object (0, 1) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CASH : FlashAnimation
{
  public FX_CASH()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 1));
  }
}
