/*
 * Pairs a Sound with its Sfx and plays it, either passing straight through (play) or through
 * play2, which keeps its own channel. play2 first calls stop2 to detach the previous channel's
 * completion listener, then plays only when the Sfx metadata is not pitchable. For non-looping
 * playback it listens for SOUND_COMPLETE and forwards it to Sfx.OnSoundComplete.
 */
using System;
using UnityEngine;

[Serializable]
public class DynamicSound
{
	private float _playbackSpeed;
	private Sound _bruteSound;
	private Sound _dynamicSound;
	private float _phase;
	private int _numSamples;
	private SoundChannel _dynamicSndChannel;
	private Sfx _sfx;
	private bool _isDestroyed;
	private int _loops;

	public DynamicSound(Sound s, Sfx sfx)
	{
		this._playbackSpeed = 1f;
		this._bruteSound = s;
		this._sfx = sfx;
		this._isDestroyed = false;
	}

	public virtual void stop()
	{
	}

	public virtual SoundChannel play(float startTime, int loops, SoundTransform sndTransform)
	{
		return this._bruteSound.play(startTime, loops, sndTransform);
	}

	public virtual void Destroy()
	{
		this._isDestroyed = true;
		this.stop();
	}

	public virtual void stop2()
	{
		if (this._dynamicSound != null)
		{
			this._dynamicSound = null;
		}
		if (this._dynamicSndChannel != null)
		{
			// The new CallableAction equals the one added in play2 because equality compares the
			// wrapped delegate, so this removes that listener.
			this._dynamicSndChannel.removeEventListener(FlashEvent.SOUND_COMPLETE, new CallableAction<FlashEvent>(this.soundComplete));
			this._dynamicSndChannel = null;
		}
	}

	public virtual SoundChannel play2(float startTime, int loops, SoundTransform sndTransform)
	{
		this.stop2();
		// When pitchable, nothing is played here and the channel stays null after stop2, so null
		// is returned.
		if (!this._sfx.metaInfo.pitchable)
		{
			this._dynamicSndChannel = this._bruteSound.play(startTime, loops, sndTransform);
			// Only loops <= 0 gets a completion listener; looping channels are not watched.
			if (loops <= 0 && this._dynamicSndChannel != null)
			{
				this._dynamicSndChannel.addEventListener(FlashEvent.SOUND_COMPLETE, new CallableAction<FlashEvent>(this.soundComplete));
			}
		}
		return this._dynamicSndChannel;
	}

	private void soundComplete(FlashEvent e)
	{
		this._sfx.OnSoundComplete();
	}

	public virtual bool hasFinishedPlaying
	{
		get
		{
			return this._loops < 0;
		}
	}

	public virtual float playbackSpeed
	{
		get
		{
			return this._playbackSpeed;
		}
		set
		{
			this._playbackSpeed = value;
		}
	}

	public virtual Sound sound
	{
		get
		{
			return this._bruteSound;
		}
	}

	public virtual float position
	{
		get
		{
			// Pitchable sounds derive position from the sample phase: a phase of 88200.7 floors to
			// 88200, and 88200 / 44.1 gives 2000.
			return !this._sfx.metaInfo.pitchable ? this.dynamicSndChannel.position : (Mathf.Floor(this._phase) / 44.1f);
		}
	}

	public virtual Sound bruteSound
	{
		get
		{
			return this._bruteSound;
		}
	}

	public virtual Sound dynamicSound
	{
		get
		{
			return this._dynamicSound;
		}
	}

	public virtual SoundChannel dynamicSndChannel
	{
		get
		{
			return this._dynamicSndChannel;
		}
	}
}
