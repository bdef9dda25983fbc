/*
 * Animation that builds itself from meta display object (0, 12) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class SANTA_FLIGHT : FlashAnimation
{
  public SANTA_FLIGHT()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 12));
  }
}
