/*
 * Animation that builds itself from meta display object (0, 9) on construction.
 */
using System;
using UnityEngine;

[Serializable]
public class LEVELDUMMY : FlashAnimation
{
  public LEVELDUMMY()
  {
    LoadFromMeta(SymbolManager.getInstance().GetMetaDisplayObject(0, 9));
  }
}
