/*
 * Sound that loads Sfx/SFX_LVL_PROGRESS on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class SFX_LVL_PROGRESS : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/SFX_LVL_PROGRESS") as AudioClip  ;
      return _audioClip;
   }
}
