using System;
using UnityEngine;

/* Same as flash.media.Sound, played on an AudioSource; subclasses give the clip */
[Serializable]
public class Sound
{
	public Sound()
	{
	}

	protected virtual AudioClip GetClip()
	{
		return null;
	}

	/* startTime in ms; loops > 0 loops the clip (callers pass 0 or a large count) */
	public virtual SoundChannel play(float startTime, int loops, SoundTransform sndTransform)
	{
		AudioClip clip = this.GetClip();
		GameObject go = new GameObject((clip != null) ? clip.name : "Sound");
		AudioSource audioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
		AudioEventListener listener = go.AddComponent(typeof(AudioEventListener)) as AudioEventListener;
		SoundChannel channel = new SoundChannel(audioSource);
		audioSource.clip = clip;
		audioSource.loop = loops > 0;
		audioSource.time = startTime / 1000f;
		if (sndTransform != null)
		{
			channel.soundTransform = sndTransform;
		}
		audioSource.Play();
		if (clip != null && !audioSource.loop)
		{
			listener.StartCoroutine(listener.DoCallbackAfter(Mathf.Max(0f, clip.length - audioSource.time), new Callback(new CallableAction(channel.onSoundComplete), channel, null)));
		}
		return channel;
	}
}
