/*
 * Animation that builds itself from meta display object (0, 13) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class SANTA_LANDED : FlashAnimation
{
  public SANTA_LANDED()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 13));
  }
}
