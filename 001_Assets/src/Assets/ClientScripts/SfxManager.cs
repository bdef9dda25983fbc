/*
 * Base for Jukebox that owns an SfxCache over the factory, a growing array of live Sfx and a
 * per-instanceType count of live objects. The create methods take an object from the cache,
 * register it, initialise it and raise its count. The destroy methods lower the count, release the
 * metadata through MetaManager, unregister the object and hand it back to the cache before
 * destroying it. The most recently constructed instance and its cache are exposed statically.
 */
using System;
using UnityEngine;

[Serializable]
public class SfxManager
{
	[NonSerialized]
	private static SfxManager _instance;
	
	private SfxCache _factoryCache;
	
	/// <summary>
	/// Live objects packed from index 0; _activeFactoryObjectsID is both their count and the next
	/// free slot.
	/// </summary>
	private Sfx[] _activeFactoryObjects;
	
	private int _activeFactoryObjectsID;
	
	/// <summary>
	/// Sized by the factory's nbClass, so every instanceType must be below that count.
	/// </summary>
	private int[] _activeById;

	public SfxManager(SfxFactory objFactory)
	{
		this._factoryCache = new SfxCache(objFactory);
		this._activeFactoryObjects = new Sfx[10];
		this._activeFactoryObjectsID = 0;
		if (SfxManager._instance != null)
		{
			new Error("instance already created, use SfxMAnager.instance");
		}
		SfxManager._instance = this;
		this._activeById = new int[objFactory.nbClass];
		for (int i = 0; i < this._activeById.Length; i++)
		{
			this._activeById[i] = 0;
		}
	}

	/// <summary>
	/// The array grows by 50 as soon as it fills. For example, 10 slots become 60 after the tenth
	/// add, so a free slot always remains.
	/// </summary>
	private void AddFactoryObject(Sfx obj)
	{
		this._activeFactoryObjects[this._activeFactoryObjectsID] = obj;
		this._activeFactoryObjectsID++;
		if (this._activeFactoryObjectsID >= this._activeFactoryObjects.Length)
		{
			Sfx[] array = new Sfx[this._activeFactoryObjects.Length + 50];
			for (int i = 0; i < this._activeFactoryObjects.Length; i++)
			{
				array[i] = this._activeFactoryObjects[i];
			}
			this._activeFactoryObjects = array;
		}
	}

	/// <summary>
	/// Shifts later entries down over the removed one and clears the last slot. An object that is
	/// not found changes nothing.
	/// </summary>
	private void RemoveFactoryObject(Sfx obj)
	{
		bool found = false;
		int i;
		for (i = 0; i < this._activeFactoryObjects.Length - 1; i++)
		{
			if (!found && this._activeFactoryObjects[i] == obj)
			{
				found = true;
			}
			if (found)
			{
				this._activeFactoryObjects[i] = this._activeFactoryObjects[i + 1];
			}
		}
		if (found)
		{
			this._activeFactoryObjects[i] = null;
			this._activeFactoryObjectsID--;
		}
	}

	protected Sound2D CreateSound2D(MetaSound2D metaSound2D)
	{
		this.AddNumberAtId(metaSound2D.instanceType, 1);
		Sound2D sound2D = this._factoryCache.GetSound2D(metaSound2D);
		this.AddFactoryObject(sound2D);
		sound2D.Init(metaSound2D);
		return sound2D;
	}

	/// <summary>
	/// Only a cacheable sound is returned to the cache, but it is destroyed either way.
	/// </summary>
	protected void DestroySound2D(Sound2D sound2D)
	{
		this.AddNumberAtId(sound2D.metaInfo.instanceType, -1);
		MetaManager.getinstance().DestroyMetaData(sound2D.metaInfo);
		this.RemoveFactoryObject(sound2D);
		if (sound2D.canBeCached)
		{
			this._factoryCache.AddToCache(sound2D);
		}
		sound2D.Destroy();
	}

	private void AddNumberAtId(int id, int mod)
	{
		this._activeById[id] = this._activeById[id] + mod;
	}

	public virtual int GetNbActiveById(int id)
	{
		return this._activeById[id];
	}

	protected MusicTrack CreateMusic(MetaMusic metaMusic)
	{
		MusicTrack music = this._factoryCache.GetMusic(metaMusic);
		this.AddNumberAtId(metaMusic.instanceType, 1);
		music.Init(metaMusic);
		this.AddFactoryObject(music);
		return music;
	}

	protected void DestroyMusic(MusicTrack music)
	{
		this.AddNumberAtId(music.metaInfo.instanceType, -1);
		MetaManager.getinstance().DestroyMetaData(music.metaInfo);
		this.RemoveFactoryObject(music);
		this._factoryCache.AddToCache(music);
		music.Destroy();
	}

	public virtual Sfx[] activeFactoryObjects
	{
		get
		{
			return this._activeFactoryObjects;
		}
	}

	public static SfxManager getinstance()
	{
		return SfxManager._instance;
	}

	public static SfxFactory getfactory()
	{
		return SfxManager._instance._factoryCache.factory;
	}

	public static SfxCache getfactoryCache()
	{
		return SfxManager._instance._factoryCache;
	}

	public virtual SfxCache factoryCache
	{
		get
		{
			return this._factoryCache;
		}
	}
}
