/*
 * Sound that loads Sfx/MUSIC_INGAME_LOOP on first use into a static clip shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class MUSIC_INGAME_LOOP : Sound
{
    [NonSerialized]
    static AudioClip _audioClip;

    protected override AudioClip GetClip()
        {
      if(_audioClip == null ) _audioClip = Resources.Load("Sfx/MUSIC_INGAME_LOOP") as AudioClip  ;
      return _audioClip;
   }
}
