/*
 * Returns the airstrike clip, loading it from Resources only while the static cache is still null.
 */
using System;
using UnityEngine;

[Serializable]
public class SFX_WEAPON_AIRSTRIKE : Sound
{
	[NonSerialized]
	private static AudioClip _audioClip;

	protected override AudioClip GetClip()
	{
		if (SFX_WEAPON_AIRSTRIKE._audioClip == null)
		{			
			SFX_WEAPON_AIRSTRIKE._audioClip = (Resources.Load("Sfx/SFX_WEAPON_AIRSTRIKE") as AudioClip);
		}
		return SFX_WEAPON_AIRSTRIKE._audioClip;
	}
}
