/*
 * Sound effect that can follow an Actor. Each frame it computes pan and volume from the emitter's
 * offset to the game camera and pushes them to its channel. Init copies the position settings from
 * a MetaSound2D. Play starts the channel and, for one-shots, listens for completion so the sound
 * asks Jukebox to destroy it. A shared effects volume and mute flag scale every sound.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound2D : Sfx
{
	private Actor _mcEmetteur;

	private float _distPan;

	private float _distVolume;

	private float _msStart;

	private bool _bIsLooping;

	private int _id;

	private bool _isPlaying;

	private bool _eventListenerAdded;

	[NonSerialized]
	private static bool _muted;
	
	public Sound2D(Sound s) : base(s)
	{
		// Stays -1 until Init copies the values from the metadata.
		this._distPan = -1f;
		this._distVolume = -1f;
		base.soundTransform = new SoundTransform(base.volume * Sound2D._FXvolume);
	}

	[NonSerialized]
	private static float _FXvolume = 1f;

	[NonSerialized]
	private static float _oldFXVolume = 1f;

	[NonSerialized]
	public static float initPitch = 1f;

	public override void Init(MetaSfx metaObject)
	{
		base.Init(metaObject);
		MetaSound2D metaSound2D = metaObject as MetaSound2D;

		this._mcEmetteur = metaSound2D.mcEmetteur;
		this._id = metaSound2D.instanceType;
		this._distPan = metaSound2D.distPan;
		this._distVolume = metaSound2D.distVolume;
		this._msStart = metaSound2D.msStart;
		// With no MainGame yet, a sound with an emitter gets volume 0 until its first Update; one
		// without an emitter keeps the constructor volume.
		this.CalculateTransform(null);
		this._isPlaying = false;
		this._eventListenerAdded = false;
		base.pitch = (double)Sound2D.initPitch;
	}

	public virtual bool Play()
	{
		return this.Play(false, 1f);
	}

	public virtual bool Play(bool bLoop)
	{
		return this.Play(bLoop, 1f);
	}

	/// <summary>
	/// Returns false when no channel is obtained, which Jukebox treats as having no audio device.
	/// Looping sounds play int.MaxValue times.
	/// </summary>
	public virtual bool Play(bool bLoop, float pVolume)
	{
		this._bIsLooping = bLoop;
		base.volume = pVolume;
		base.soundTransform.volume = Sound2D._FXvolume * base.volume;
		base.soundChannel = base.sound.play(this._msStart, (!bLoop) ? 0 : int.MaxValue, base.soundTransform);
		if (base.soundChannel == null)
		{
			return false;
		}
		if (!bLoop)
		{
			base.soundChannel.addEventListener(FlashEvent.SOUND_COMPLETE, new CallableDelegate(new Action(this.OnSoundComplete)));
			this._eventListenerAdded = true;
		}
		this._isPlaying = true;
		return true;
	}

	public virtual void Stop()
	{
		if (base.soundChannel == null)
		{
			Debug.Log("WARNING :: 2DSound :: Stop :: Sound has not be played before : " + this);
			return;
		}
		base.soundChannel.stop();
		this._isPlaying = false;
	}

	/// <summary>
	/// Writes n directly, without the shared effects volume that Play applies.
	/// </summary>
	public virtual void SetVolume(float n)
	{
		base.soundTransform.volume = n;
		base.volume = n;
		base.soundChannel.soundTransform = base.soundTransform;
	}

	public virtual SoundChannel GetChannel()
	{
		return base.soundChannel;
	}

	public virtual Sound GetSound()
	{
		return base.sound.sound;
	}

	public override void Update(MainGame main)
	{
		base.Update(main);
		this.CalculateTransform(main);
		base.soundChannel.soundTransform = base.soundTransform;
	}

	/// <summary>
	/// Example with distPan 200 and distVolume 500: an emitter at dx 100, dy 0 gives pan 0.5 and
	/// volume 1 - 10000/250000 = 0.96. At dx 300 the pan clamps to 1, and from 500 units away the
	/// volume is 0. Jukebox's sound mute forces the volume to 0 here.
	/// </summary>
	private void CalculateTransform(MainGame main)
	{
		if (this._mcEmetteur == null)
		{
			return;
		}
		if (main == null || main.game == null)
		{
			base.soundTransform.volume = 0f;
			return;
		}
		var camera = main.game.camera;
		float dx = this._mcEmetteur.px - camera.GetX();
		float dy = this._mcEmetteur.py - camera.GetY();
		float dd = dx * dx + dy * dy;
		float pan = Math.min(Math.max(-1f, dx / this._distPan), 1f);
		float volume = Math.max(Math.min(1 - dd / (this._distVolume * this._distVolume), 1f), 0f);

		base.soundTransform.pan = pan;
		base.soundTransform.volume = (!Jukebox.getinstance().soundMuted) ? volume * base.volume * Sound2D._FXvolume : 0;
	}

	public virtual void OnAdd()
	{
	}

	public virtual void OnRemove()
	{
	}

	public virtual void SetEnable(bool b)
	{
	}

	/// <summary>
	/// True only when a transform, a channel and an emitter are all set.
	/// </summary>
	public virtual bool IsEnabled()
	{
		bool missing = base.soundTransform == null;
		if (!missing)
		{
			missing = (base.soundChannel == null);
		}
		if (!missing)
		{
			missing = (this._mcEmetteur == null);
		}
		return !missing;
	}

	public override void Destroy()
	{
		base.Destroy();
		if (base.soundChannel != null)
		{
			base.soundChannel.removeEventListener(FlashEvent.SOUND_COMPLETE, new CallableDelegate(new Action(this.OnSoundComplete)));
			base.soundChannel.stop();
		}
		this._mcEmetteur = null;
		this._isPlaying = false;
	}

	/// <summary>
	/// Looping sounds stay alive; a one-shot removes itself from the Jukebox.
	/// </summary>
	public override void OnSoundComplete()
	{
		if (this._bIsLooping)
		{
			return;
		}
		Jukebox.getinstance().DestroySound(this);
	}

	public virtual bool GetIsLooping()
	{
		return this._bIsLooping;
	}

	/// <summary>
	/// Saves the effects volume on mute and restores it on unmute; a repeated call does nothing.
	/// </summary>
	public static void Mute(bool mute)
	{
		if (Sound2D._muted == mute)
		{
			return;
		}
		Sound2D._muted = mute;
		if (mute)
		{
			Sound2D._oldFXVolume = Sound2D._FXvolume;
			Sound2D._FXvolume = 0f;
		}
		else
		{
			Sound2D._FXvolume = Sound2D._oldFXVolume;
		}
	}

	/// <summary>
	/// Sets both the live and the restore value, so unmuting afterwards yields this volume.
	/// </summary>
	public static void SetFxVolume(float vol)
	{
		Sound2D._FXvolume = vol;
		Sound2D._oldFXVolume = vol;
	}

	public virtual int id
	{
		get
		{
			return this._id;
		}
	}

	public virtual Actor mcEmetteur
	{
		get
		{
			return this._mcEmetteur;
		}
		set
		{
			this._mcEmetteur = value;
		}
	}

	public virtual bool isPlaying
	{
		get
		{
			return this._isPlaying;
		}
	}
}
