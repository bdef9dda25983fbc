/*
 * Loads the game-over stinger clip from Resources on first use and caches it in a static field
 * shared by every instance; a failed load leaves null and is retried on the next call.
 */
using System;
using UnityEngine;


[Serializable]
public class MUSIC_STINGER_GAME_OVER : Sound
{
	[NonSerialized]
	private static AudioClip _audioClip;

	protected override AudioClip GetClip()
	{
		if (MUSIC_STINGER_GAME_OVER._audioClip == null)
		{			
			MUSIC_STINGER_GAME_OVER._audioClip = (Resources.Load("Sfx/MUSIC_STINGER_GAME_OVER") as AudioClip);
		}
		return MUSIC_STINGER_GAME_OVER._audioClip;
	}
}
