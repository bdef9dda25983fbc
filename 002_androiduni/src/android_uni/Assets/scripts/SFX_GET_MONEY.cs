/*
 * Sound that loads Sfx/SFX_GET_MONEY on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class SFX_GET_MONEY : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/SFX_GET_MONEY") as AudioClip  ;
      return _audioClip;
   }
}
