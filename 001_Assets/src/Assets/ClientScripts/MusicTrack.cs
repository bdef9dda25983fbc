/*
 * Music track that plays a Sound through its Sfx base and fades its own volume frame by frame. The
 * volume field stays unscaled, while soundTransform holds that value multiplied by a shared music
 * volume. Mute and SetMusicVolume change the shared value, and Jukebox reapplies it to live
 * tracks. FadeTo starts a fade and Update advances it; the fade ends by snapping to the target and
 * firing a one-shot callback, which is how Jukebox swaps tracks and removes faded ones.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicTrack : Sfx
{
	[NonSerialized]
	private static bool _muted;

	private bool _enabled;

	private bool _isLoop;

	/// <summary>
	/// Target of the current fade, in unscaled volume.
	/// </summary>
	private float _fadeTo;

	/// <summary>
	/// Volume change applied on each Update while fading.
	/// </summary>
	private float _fadeMod;
	
	private bool _isFading;
	
	private Callback _onStopFadingCallback;

	private Callback _onEndMusicCallback;
	
	public MusicTrack(Sound s) : base(s)
	{
		this._enabled = true;
		this._isLoop = true;
		this._fadeTo = 1f;
		base.soundTransform = new SoundTransform(base.volume * MusicTrack._musicVolume);
	}
	
	[NonSerialized]
	private static float _musicVolume = 1f;

	[NonSerialized]
	private static float _oldMusicVolume = 1f;

	[NonSerialized]
	public static float initPitch = 1f;

	public override void Init(MetaSfx metaObject)
	{
		base.Init(metaObject);
		MetaMusic metaMusic = metaObject as MetaMusic;
		this._isLoop = metaMusic.loop;
		this._onEndMusicCallback = metaMusic.endCallback;
		base.pitch = (double)MusicTrack.initPitch;
	}

	/// <summary>
	/// A value of -1 means keep the current volume (for from) or the previous target (for to). The
	/// step is (to - volume) / nFrame, so fading from 1 to 0 over 36 frames moves -1/36 per frame.
	/// When the volume already equals the target, fading still starts with step 0, so the next
	/// Update ends the fade and fires the callback.
	/// </summary>
	public virtual void FadeTo(int nFrame, float from, float to)
	{
		if (from == -1 && to == -1)
		{
			return;
		}
		this.SetVolume((from != -1) ? from : base.volume);
		this._fadeTo = ((to != -1F) ? to : _fadeTo);
		if (base.volume != _fadeTo)
		{
			this._isFading = true;
			this._fadeMod = (_fadeTo - base.volume) / (float)nFrame;
		}
		else
		{
			this._isFading = true;
			this._fadeMod = 0f;
		}
	}

	public virtual void FadeTo(int nFrame, float from, float to, Callback callback)
	{
		this.FadeTo(nFrame, from, to);
		this._onStopFadingCallback = callback;
	}

	/// <summary>
	/// When the fade reaches 0, the callback removes this track from the Jukebox.
	/// </summary>
	public virtual void FadeToDestroy(int nFrame)
	{
		this._onStopFadingCallback = new Callback(new CallableDelegate(new Action<MusicTrack>(Jukebox.getinstance().DestroyMusicTrack)), Jukebox.getinstance(), (UnityScript.Lang.Array)new MusicTrack[] { this });
		this.FadeTo(nFrame, base.volume, 0f);
	}

	/// <summary>
	/// If the track's own volume is nonzero but the scaled volume is 0 (for example while muted),
	/// the channel is stopped. With no channel, Play is retried, and it only starts once the scaled
	/// volume is nonzero, so unmuting restarts the track.
	/// </summary>
	public virtual void SetVolume(float n)
	{
		base.soundTransform.volume = n * MusicTrack._musicVolume;
		if (base.soundChannel != null)
		{
			base.soundChannel.soundTransform = base.soundTransform;
			if (base.volume != 0f && base.soundTransform.volume == 0f)
			{
				base.soundChannel.stop();
			}
		}
		if (base.soundChannel == null || base.soundChannel.audioSource == null)
		{
			this.Play();
		}
		base.volume = n;
	}

	public virtual float GetVolume()
	{
		return base.volume;
	}

	public virtual void OnStopFading()
	{
		if (this._onStopFadingCallback != null)
		{
			this._onStopFadingCallback.DoCallback();
			this._onStopFadingCallback = null;
		}
	}

	public virtual void Stop()
	{
		base.sound.stop();
		if (base.soundChannel != null)
		{
			base.soundChannel.stop();
			base.soundChannel = null;
		}
	}

	public virtual void Play()
	{
		this.Play(0, 0);
	}

	/// <summary>
	/// Does nothing while the scaled volume is 0, which leaves soundChannel null. Looping tracks
	/// replace the loop count with int.MaxValue.
	/// </summary>
	public virtual void Play(double startTime, int loops)
	{
		if (base.soundTransform.volume != 0f)
		{
			base.soundChannel = base.sound.play((float)startTime, !this._isLoop ? loops : int.MaxValue, base.soundTransform);
		}
	}

	public override void OnSoundComplete()
	{
		base.OnSoundComplete();
		if (this._onEndMusicCallback != null)
		{
			this._onEndMusicCallback.DoCallback();
			this._onEndMusicCallback = null;
		}
	}

	public virtual bool IsPlaying()
	{
		bool playing = base.soundChannel != null;
		if (!playing)
		{
			playing = base.sound.dynamicSndChannel != null;
		}
		return playing;
	}

	public override void Destroy()
	{
		base.Destroy();
		this.Stop();
	}

	public virtual void OnAdd()
	{
	}

	public virtual void OnRemove()
	{
	}

	public virtual void SetEnable(bool b)
	{
		this._enabled = b;
	}

	public virtual bool IsEnabled()
	{
		return this._enabled;
	}

	/// <summary>
	/// The fade ends once the volume is within two steps of the target. Example: target 0 with step
	/// -1/36 ends when the volume is at most 2/36, then snaps to 0.
	/// </summary>
	public override void Update(MainGame main)
	{
		base.Update(main);
		if (this._isFading)
		{
			this.SetVolume(base.volume + this._fadeMod);
			if (Math.abs(this._fadeTo - base.volume) <= Math.abs(this._fadeMod * 2f))
			{
				this._isFading = false;
				this.SetVolume(this._fadeTo);
				this.OnStopFading();
			}
		}
	}

	public virtual float position
	{
		get
		{
			return base.sound.position;
		}
	}

	/// <summary>
	/// Calling it again with the current state does nothing, so the saved volume is not overwritten
	/// with 0.
	/// </summary>
	public static void Mute(bool mute)
	{
		if (MusicTrack._muted == mute)
		{
			return;
		}
		if (mute)
		{
			MusicTrack._oldMusicVolume = MusicTrack._musicVolume;
			MusicTrack._musicVolume = 0f;
		}
		else
		{
			MusicTrack._musicVolume = MusicTrack._oldMusicVolume;
		}
		MusicTrack._muted = mute;
	}

	public static void SetMusicVolume(float vol)
	{
		MusicTrack._oldMusicVolume = vol;
		if (!MusicTrack._muted)
		{
			MusicTrack._musicVolume = vol;
		}
	}
}
