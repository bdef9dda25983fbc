/*
 * Sound that loads Sfx/SFX_WEAPON14_DINO on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class SFX_WEAPON14_DINO : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/SFX_WEAPON14_DINO") as AudioClip  ;
      return _audioClip;
   }
}
