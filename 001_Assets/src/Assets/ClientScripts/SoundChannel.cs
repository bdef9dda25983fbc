/*
 * Wraps the AudioSource that Sound.play puts on its own GameObject. Listeners added for
 * SOUND_COMPLETE are kept as Callbacks and run by onSoundComplete, which Sound.play schedules for
 * the end of a non-looping clip. stop destroys that GameObject, and soundTransform copies volume
 * and pan onto the source.
 */
using System;
using Boo.Lang;
using UnityEngine;

/* Same as flash.media.SoundChannel, over the AudioSource a Sound plays on */
[Serializable]
public class SoundChannel
{
	public AudioSource audioSource;

	private SoundTransform _soundTransform;

	private UnityScript.Lang.Array _onComplete;

	public SoundChannel(AudioSource audioSource)
	{
		this.audioSource = audioSource;
		this._onComplete = new UnityScript.Lang.Array();
	}

	/* only SOUND_COMPLETE is sent by a channel */
	public virtual void addEventListener(MetaFlashEvent e, ICallable fct)
	{
		if (e == FlashEvent.SOUND_COMPLETE)
		{
			this._onComplete.push(new Callback(fct, this, null));
		}
	}

	public virtual void removeEventListener(MetaFlashEvent e, ICallable fct)
	{
		// Removes only the first Callback holding this function, and the event argument is not
		// checked.
		for (int i = 0; i < this._onComplete.length; i++)
		{
			if (object.Equals((this._onComplete[i] as Callback).fct, fct))
			{
				this._onComplete.splice(i, 1);
				break;
			}
		}
	}

	public virtual void onSoundComplete()
	{
		// Works on a copy, so a listener that removes itself while running does not shift the
		// entries still to be called.
		object[] callbacks = (object[])this._onComplete.ToBuiltin(typeof(object));
		for (int i = 0; i < callbacks.Length; i++)
		{
			FlashEvent ev = new FlashEvent();
			(callbacks[i] as Callback).DoCallbackWithParams(new UnityScript.Lang.Array(new FlashEvent[] { ev }));
		}
	}

	public virtual void stop()
	{
		if (this.audioSource != null)
		{
			this.audioSource.Stop();
			// Destroying the object also ends the completion coroutine running on its listener, so
			// no SOUND_COMPLETE follows a stop.
			UnityEngine.Object.Destroy(this.audioSource.gameObject);
		}
	}

	/* play head in ms */
	public virtual float position
	{
		get
		{
			return (this.audioSource != null) ? (this.audioSource.time * 1000f) : 0f;
		}
	}

	public virtual SoundTransform soundTransform
	{
		get
		{
			return this._soundTransform;
		}
		set
		{
			this._soundTransform = value;
			if (value != null && this.audioSource != null)
			{
				this.audioSource.volume = value.volume;
				this.audioSource.panStereo = value.pan;
			}
		}
	}
}
