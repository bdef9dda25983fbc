/*
 * Sound that loads Sfx/SFX_GRAB_COIN on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class SFX_GRAB_COIN : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/SFX_GRAB_COIN") as AudioClip  ;
      return _audioClip;
   }
}
