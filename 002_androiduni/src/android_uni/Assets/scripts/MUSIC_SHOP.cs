/*
 * Sound that loads Sfx/MUSIC_SHOP on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class MUSIC_SHOP : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/MUSIC_SHOP") as AudioClip  ;
      return _audioClip;
   }
}
