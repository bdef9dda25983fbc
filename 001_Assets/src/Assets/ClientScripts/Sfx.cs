/*
 * Base for playable sounds. It wraps a Sound in a DynamicSound linked to this object and holds the
 * channel, transform, unscaled volume and metadata that subclasses use. Update calls the
 * OnSoundComplete hook once the DynamicSound reports it has finished playing.
 */
using System;
using UnityEngine;

[Serializable]
public class Sfx
{
	private float _volume;

	private DynamicSound _sound;

	private SoundChannel _soundChannel;

	private SoundTransform _soundTransform;

	private MetaSfx _metaInfo;

	/// <summary>
	/// SfxManager returns a Sound2D to the cache on destruction only while this is true.
	/// </summary>
	private bool _canBeCached;
	
	public Sfx(Sound s)
	{
		this._volume = 1f;
		this._canBeCached = true;
		this._sound = new DynamicSound(s, this);
	}
	
	public virtual void Init(MetaSfx metaSfx)
	{
		this._metaInfo = metaSfx;
	}

	public virtual void Destroy()
	{
		this._sound.Destroy();
	}

	public virtual void Update(MainGame main)
	{
		if (this._sound.hasFinishedPlaying)
		{
			this.OnSoundComplete();
		}
	}

	public virtual void OnSoundComplete()
	{
	}

	public virtual float volume
	{
		get
		{
			return this._volume;
		}
		set
		{
			this._volume = value;
		}
	}

	public virtual SoundChannel soundChannel
	{
		get
		{
			return this._soundChannel;
		}
		set
		{
			this._soundChannel = value;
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
		}
	}

	public virtual MetaSfx metaInfo
	{
		get
		{
			return this._metaInfo;
		}
		set
		{
			this._metaInfo = value;
		}
	}

	public virtual bool canBeCached
	{
		get
		{
			return this._canBeCached;
		}
		set
		{
			this._canBeCached = value;
		}
	}

	public virtual DynamicSound sound
	{
		get
		{
			return this._sound;
		}
		set
		{
			this._sound = value;
		}
	}

	/// <summary>
	/// Pitch is the DynamicSound playback speed, converted between double and float.
	/// </summary>
	public virtual double pitch
	{
		get
		{
			return (double)this._sound.playbackSpeed;
		}
		set
		{
			this._sound.playbackSpeed = (float)value;
		}
	}
}
