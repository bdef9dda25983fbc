/*
 * Animation that builds itself from meta display object (0, 6) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class FX_EXPLOSIONPARTICULE : FlashAnimation
{
  public FX_EXPLOSIONPARTICULE()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 6));
  }
}
