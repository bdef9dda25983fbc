/*
 * Animation that builds itself from meta display object (0, 10) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class LEVEL_1_ACTION : FlashAnimation
{
  public LEVEL_1_ACTION()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 10));
  }
}
