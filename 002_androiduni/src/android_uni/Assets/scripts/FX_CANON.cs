/*
 * Animation that builds itself from meta display object (0, 0) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_CANON : FlashAnimation
{
  public FX_CANON()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 0));
  }
}
