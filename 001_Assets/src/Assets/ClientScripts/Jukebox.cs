/*
 * Plays one-shot and actor-following sound effects and cross-fades music on top of SfxManager.
 * Live sounds are kept packed in one array, and live music in another whose slot 0 is the current
 * track. Each sound request builds a MetaSound2D through MetaManager and passes it to
 * PlaySoundFromMeta, which may evict older sounds or refuse by returning the shared empty sound;
 * the caller then releases the metadata. Update must run once per frame, because it resets the
 * per-frame add counts and advances every music fade and sound transform. The most recently
 * constructed instance is stored statically for getinstance.
 */
using System;
using UnityEngine;

[Serializable]
public class Jukebox : SfxManager
{
	[NonSerialized]
	private static Jukebox _instance;

	/// <summary>
	/// Live sounds occupy indexes 0 to _tabSoundIndex-1. PlaySoundFromMeta starts evicting at 20
	/// and 25 entries, which keeps the count within the 26 slots.
	/// </summary>
	private Sound2D[] _tabSound;

	private int _tabSoundIndex;

	/// <summary>
	/// Music tracks, with the current one always in slot 0; StartMusic shifts the older tracks up.
	/// </summary>
	private MusicTrack[] _tabMusic;

	private int _tabMusicIndex;

	private bool _soundMuted;

	private bool _musicMuted;

	/// <summary>
	/// The instanceType of each sound started since the last Update, counted by SoundAddedOfType to
	/// enforce limitToAddPerFrame.
	/// </summary>
	private int[] _addedSound;

	private int _addedSoundIndex;

	/// <summary>
	/// Shared placeholder returned whenever nothing is played. Callers compare by reference against
	/// it to learn that playback was refused.
	/// </summary>
	private EmptySound2D _emptySound;

	/// <summary>
	/// Set when a Play call fails; from then on every sound request returns the empty sound.
	/// </summary>
	private bool _noSoundDeviceDetected;

	public Jukebox(SfxFactory soundFactory) : base(soundFactory)
	{
		this._tabSound = new Sound2D[26];
		this._tabMusic = new MusicTrack[4];
		this._addedSound = new int[100];
		this._emptySound = new EmptySound2D(new Sound());
		if (Jukebox._instance != null)
		{
			new Error("Jukebox already instanciated : Use Jukebox.instance");
		}
		// This instance becomes the stored one even when an earlier Jukebox exists.
		Jukebox._instance = this;
		this._emptySound.Init(new MetaSound2D());
	}

	public static Jukebox getinstance()
	{
		return Jukebox._instance;
	}

	/// <summary>
	/// Plays a non-positional sound at full volume. The metadata is released here only on refusal;
	/// otherwise it stays with the sound until DestroySound2D.
	/// </summary>
	public virtual Sound2D PlaySound(int idSfx)
	{
		MetaSound2D metaSound2D = MetaManager.getinstance().CreateMetaSound2D(idSfx);
		Sound2D soundFromMeta = this.PlaySoundFromMeta(metaSound2D, 1f);
		if (soundFromMeta == this._emptySound)
		{
			MetaManager.getinstance().DestroyMetaData(metaSound2D);
		}
		return soundFromMeta;
	}

	/// <summary>
	/// Runs the full play path at volume 0, so the sound is created, registered and counted toward
	/// eviction and the per-frame limit without being heard.
	/// </summary>
	public virtual void PreloadSoundFromId(int idSfx)
	{
		MetaSound2D metaSound2D = MetaManager.getinstance().CreateMetaSound2D(idSfx);
		Sound2D soundFromMeta = this.PlaySoundFromMeta(metaSound2D, 0f);
		if (soundFromMeta == this._emptySound)
		{
			MetaManager.getinstance().DestroyMetaData(metaSound2D);
		}
	}

	public virtual Sound2D PlaySound2D(int idSfx, Actor emetteur)
	{
		return this.PlaySound2D(idSfx, emetteur, false, 200, 500);
	}

	public virtual Sound2D PlaySound2D(int idSfx, Actor emetteur, bool loop)
	{
		return this.PlaySound2D(idSfx, emetteur, loop, 200, 500);
	}

	/// <summary>
	/// distPan and distVolume feed Sound2D.CalculateTransform. With the default distPan of 200, an
	/// emitter 100 units right of the camera pans to 0.5.
	/// </summary>
	public virtual Sound2D PlaySound2D(int idSfx, Actor emetteur, bool loop /* = 0 */, int distPan /* = 200 */, int distVolume /* = 500 */)
	{
		MetaSound2D metaSound2D;
		Sound2D sound2D;

		metaSound2D = MetaManager.getinstance().CreateMetaSound2D(idSfx);
		sound2D = null;
		metaSound2D.mcEmetteur = emetteur;
		metaSound2D.distPan = (float)distPan;
		metaSound2D.distVolume = (float)distVolume;
		metaSound2D.loop = loop;
		sound2D = this.PlaySoundFromMeta(metaSound2D);
		if (sound2D == this._emptySound)
		{
			MetaManager.getinstance().DestroyMetaData(metaSound2D);
		}
		return sound2D;
	}

	public virtual Sound2D PlaySoundFromMeta(MetaSound2D metaSound)
	{
		return this.PlaySoundFromMeta(metaSound, 1f);
	}

	/// <summary>
	/// The checks run in order: no device, then mute (looping sounds still pass), then eviction,
	/// then the per-frame limit.
	/// </summary>
	public virtual Sound2D PlaySoundFromMeta(MetaSound2D metaSound, float volume)
	{
		if (this._noSoundDeviceDetected)
		{
			return this._emptySound;
		}
		if (this._soundMuted && !metaSound.loop)
		{
			return this._emptySound;
		}
		// From 20 live sounds on, the oldest non-looping sound is destroyed and looping ones are
		// kept. For example, if slots 0 and 1 loop, slot 2 is removed.
		if (this._tabSoundIndex >= 20)
		{
			int i = 0;
			while (i < this._tabSoundIndex)
			{
				if (!this._tabSound[i].GetIsLooping())
				{
					this.DestroySound(this._tabSound[i]);
					break;
				}
				i++;
			}
		}
		// If every sound looped, the count can still reach 25; slot 0 is then removed whatever its
		// looping state.
		if (this._tabSoundIndex >= 25)
		{
			this.DestroySound(this._tabSound[0]);
		}
		// Example: with a limit of 2, after two sounds of this type have started since the last
		// Update, a third returns the empty sound.
		if (metaSound.limitToAddPerFrame > 0)
		{
			if (this.SoundAddedOfType(metaSound.instanceType) >= metaSound.limitToAddPerFrame)
			{
				return this._emptySound;
			}
		}
		Sound2D sound2D = this.CreateSound2D(metaSound);
		// A failed Play is treated as having no audio device, which disables all later sounds.
		if (!sound2D.Play(metaSound.loop, volume))
		{
			this._noSoundDeviceDetected = true;
			return this._emptySound;
		}
		this._tabSound[this._tabSoundIndex] = sound2D;
		this._tabSoundIndex++;
		this._addedSound[this._addedSoundIndex] = metaSound.instanceType;
		this._addedSoundIndex++;
		return sound2D;
	}

	public virtual int SoundAddedOfType(int iType)
	{
		int count = 0;
		for (int i = 0; i < this._addedSoundIndex; i++)
		{
			if (this._addedSound[i] == iType)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The add counter is reset first, so the limit applies per frame. A sound that completes
	/// inside its own Update removes itself and shifts the array down, so the next sound waits
	/// until the following frame.
	/// </summary>
	public virtual void Update(MainGame main)
	{
		MusicTrack musicTrack = null;
		this._addedSoundIndex = 0;
		int i = 0;
		while (i < this._tabMusicIndex)
		{
			musicTrack = this._tabMusic[i];
			musicTrack.Update(main);
			i++;
		}
		i = 0;
		while (i < this._tabSoundIndex)
		{
			Sound2D sound2D = this._tabSound[i];
			sound2D.Update(main);
			i++;
		}
	}

	public virtual MusicTrack FadeToMusic(int idMusic)
	{
		return this.FadeToMusic(idMusic, 72);
	}

	public virtual MusicTrack FadeToMusic(int idMusic, int timeFade)
	{
		return this.FadeToMusic(idMusic, timeFade, false);
	}

	/// <summary>
	/// If the current track already has this id and forceFade is false, that track is returned
	/// untouched. Otherwise the old track fades out over half of timeFade, and the new one starts
	/// afterwards and fades in over the other half. With the default 72, that is 36 frames out and
	/// then 36 frames in.
	/// </summary>
	public virtual MusicTrack FadeToMusic(int idMusic, int timeFade /* = 72 */, bool forceFade /* = 0 */)
	{
		MusicTrack musicTrack;
		MusicTrack currentMusicTrack;
		MetaMusic metaMusic;
		int i;

		if (this.GetCurrentMusicTrack() != null && this.GetCurrentMusicTrack().metaInfo.instanceType == idMusic && !forceFade)
		{
			return this.GetCurrentMusicTrack();
		}
		metaMusic = MetaManager.getinstance().CreateMetaMusic(idMusic);
		musicTrack = this.CreateMusic(metaMusic);
		musicTrack.FadeTo((int)((float)timeFade * 0.5f), 0f, 1f);
		musicTrack.Init(metaMusic);
		currentMusicTrack = this._tabMusic[0];
		// Removes every track except slot 0, such as one still fading out from an earlier switch.
		// Walking downward keeps the shifting from skipping entries.
		for (i = this._tabMusicIndex - 1; i >= 1; i--)
		{
			this.DestroyMusicTrack(this._tabMusic[i]);
		}
		if (currentMusicTrack != null)
		{
			currentMusicTrack.FadeTo((int)((float)timeFade * 0.5f), currentMusicTrack.volume, 0f, new Callback(new CallableDelegate(new Action<MusicTrack, MusicTrack>(this.onEndFade)), this, (UnityScript.Lang.Array)new MusicTrack[] { currentMusicTrack, musicTrack }));
		}
		else
		{
			// With no current track there is nothing to fade out, so the new track starts at once.
			this.StartMusic(musicTrack);
		}
		return musicTrack;
	}

	/// <summary>
	/// Runs when the old track's fade-out ends, replacing it with the new track.
	/// </summary>
	private void onEndFade(MusicTrack mEnd, MusicTrack mStart)
	{
		this.DestroyMusicTrack(mEnd);
		this.StartMusic(mStart);
	}

	/// <summary>
	/// The new track goes to the front, so slot 0 is always the newest started track. Looping
	/// tracks ignore the loop count of 100 and use int.MaxValue.
	/// </summary>
	public virtual void StartMusic(MusicTrack m)
	{
		m.Play(0, 100);
		for (int i = this._tabMusicIndex; i > 0; i--)
		{
			this._tabMusic[i] = this._tabMusic[i - 1];
		}
		this._tabMusic[0] = m;
		this._tabMusicIndex++;
	}

	public virtual void FadeAllMusicToDestroy()
	{
		this.FadeAllMusicToDestroy(72);
	}

	/// <summary>
	/// Each track removes itself through DestroyMusicTrack when its fade reaches 0 during Update.
	/// </summary>
	public virtual void FadeAllMusicToDestroy(int timeFade)
	{
		MusicTrack musicTrack = null;
		for (int i = 0; i < this._tabMusicIndex; i++)
		{
			musicTrack = this._tabMusic[i];
			musicTrack.FadeToDestroy(timeFade);
		}
	}

	/// <summary>
	/// Destroys the matching track, shifts later entries down, clears the freed last slot and
	/// decrements the count.
	/// </summary>
	public virtual void DestroyMusicTrack(MusicTrack m)
	{
		bool found;
		int i;

		found = false;
		for (i = 0; i < this._tabMusicIndex; i++)
		{
			if (!found && this._tabMusic[i] == m)
			{
				found = true;
				this.DestroyMusic(m);
			}
			if (found)
			{
				this._tabMusic[i] = this._tabMusic[i + 1];
			}
		}
		if (found)
		{
			this._tabMusic[i] = null;
			this._tabMusicIndex--;
		}
		else
		{
			Debug.Log("WARNING : Music not found in Jukebox.DestroyMusicTrack");
		}
	}

	public virtual void DestroyAllMusicTrack()
	{
		while (this._tabMusicIndex > 0)
		{
			this.DestroyMusicTrack(this._tabMusic[0]);
		}
	}

	public virtual void StopCurrentMusicTrack()
	{
		if (this.GetCurrentMusicTrack() != null)
		{
			this.GetCurrentMusicTrack().Stop();
		}
	}

	public virtual void PlayCurrentMusicTrack()
	{
		if (this.GetCurrentMusicTrack() != null)
		{
			this.GetCurrentMusicTrack().Play();
		}
	}

	public virtual MusicTrack GetCurrentMusicTrack()
	{
		if (this._tabMusicIndex <= 0)
		{
			return null;
		}
		return this._tabMusic[0];
	}

	public virtual void SetMute(bool bMute)
	{
		this.MuteMusic(bMute);
		this.MuteSound(bMute);
	}

	public virtual void DestroyAll()
	{
		this.DestroyAllMusicTrack();
		this.DestroyAllSounds();
	}

	public virtual float GetNbSounds()
	{
		return (float)this._tabSoundIndex;
	}

	public virtual float GetNbMusicTrack()
	{
		return (float)this._tabMusicIndex;
	}

	/// <summary>
	/// When DestroySound reports the sound was not found, the count is decremented directly so the
	/// loop still ends.
	/// </summary>
	public virtual void DestroyAllSounds()
	{
		while (this._tabSoundIndex > 0)
		{
			if (!this.DestroySound(this._tabSound[0]))
			{
				this._tabSoundIndex--;
			}
		}
	}

	/// <summary>
	/// The empty sound is never stored, so it reports success without any work. The warning is
	/// logged only when the missing sound has an underlying Sound.
	/// </summary>
	public virtual bool DestroySound(Sound2D oSon)
	{
		bool found;
		int i;

		if (oSon as EmptySound2D != null)
		{
			return true;
		}
		found = false;
		for (i = 0; i < this._tabSoundIndex; i++)
		{
			if (!found && this._tabSound[i] == oSon)
			{
				found = true;
				this.DestroySound2D(oSon);
			}
			if (found)
			{
				this._tabSound[i] = this._tabSound[i + 1];
			}
		}
		if (found)
		{
			this._tabSound[i] = null;
			this._tabSoundIndex--;
		}
		if (!found && oSon.GetSound() != null)
		{	
			Debug.Log("WARNING :: Jukebox_C :: DestroySound :: Sound not found : " + oSon.GetSound());
		}
		return found;
	}

	/// <summary>
	/// Writes each track's unscaled volume back, so a changed shared music volume is multiplied in.
	/// </summary>
	private void UpdateMusicVolume()
	{
		for (int i = 0; i < this._tabMusicIndex; i++)
		{
			MusicTrack musicTrack = this._tabMusic[i];
			musicTrack.SetVolume(musicTrack.GetVolume());
		}
	}

	public virtual void MuteMusic(bool mute)
	{
		MusicTrack.Mute(mute);
		this._musicMuted = mute;
		this.UpdateMusicVolume();
	}

	/// <summary>
	/// Muting stops every live sound; unmuting does not restart them.
	/// </summary>
	public virtual void MuteSound(bool mute)
	{
		Sound2D.Mute(mute);
		this._soundMuted = mute;
		for (int i = 0; i < this._tabSoundIndex; i++)
		{
			Sound2D sound2D = this._tabSound[i];
			if (mute)
			{
				sound2D.Stop();
			}
		}
	}

	public virtual void SetFxVolume(float vol)
	{
		Sound2D.SetFxVolume(vol);
	}

	public virtual void SetMusicVolume(float vol)
	{
		MusicTrack.SetMusicVolume(vol);
		this.UpdateMusicVolume();
	}

	public virtual bool soundMuted
	{
		get
		{
			return this._soundMuted;
		}
	}

	public virtual bool musicMuted
	{
		get
		{
			return this._musicMuted;
		}
	}

	/// <summary>
	/// Changes the live tracks now, and initPitch makes tracks initialised later start with the
	/// same pitch.
	/// </summary>
	public virtual void SetPitchOfAllMusics(float pitch)
	{
		int i;

		for (i = 0; i < this._tabMusicIndex; i++)
		{
			Sfx sfx = this._tabMusic[i];
			sfx.pitch = (double)pitch;
		}
		MusicTrack.initPitch = pitch;
	}

	public virtual void SetPitchOfAllSound(float pitch)
	{
		int i;

		for (i = 0; i < this._tabSoundIndex; i++)
		{
			Sfx sfx = this._tabSound[i];
			sfx.pitch = (double)pitch;
		}
		Sound2D.initPitch = pitch;
	}
}
