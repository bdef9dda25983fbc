/*
 * Animation that builds itself from meta display object (0, 11) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class SANTA_FALL : FlashAnimation
{
  public SANTA_FALL()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 11));
  }
}
