/*
 * Loads the Sfx/SFX_UI_OK2 clip once and caches it in a static field shared by all instances.
 */
using System;
using UnityEngine;


[Serializable]
public class SFX_UI_OK2 : Sound
{
	[NonSerialized]
	private static AudioClip _audioClip;

	protected override AudioClip GetClip()
	{
		if (SFX_UI_OK2._audioClip == null)
		{			
			SFX_UI_OK2._audioClip = (Resources.Load("Sfx/SFX_UI_OK2") as AudioClip);
		}
		return SFX_UI_OK2._audioClip;
	}
}
