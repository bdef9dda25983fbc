/*
 * Sound that loads Sfx/SFX_SANTA_HOHO4 on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class SFX_SANTA_HOHO4 : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/SFX_SANTA_HOHO4") as AudioClip  ;
      return _audioClip;
   }
}
