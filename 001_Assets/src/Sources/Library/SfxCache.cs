/*
 * Pools sound objects per class id. GetSound2D and GetMusic take the first pooled object for the
 * meta data's instanceType, and otherwise ask the SfxFactory for a new one. AddToCache appends a
 * returned object to the list for its id. A separate list of the ids filled since the last
 * ClearCache lets ClearCache and GetNbInCache visit only those slots.
 */
using System;


[Serializable]
public class SfxCache {
    private SfxFactory _factory;

    private SfxArray[] _cache = null;
	private intArray _activeCacheId;

    public SfxCache(SfxFactory factory) {
        _factory = factory;
        _cache = new SfxArray[factory.nbClass];
 		_activeCacheId = new intArray();
    }
	
	public virtual Sound2D GetSound2D(MetaSound2D metaSound2D) {
		int sfxClassId = metaSound2D.instanceType;
		Sound2D snd = null;
		SfxArray arraySfx = _cache[sfxClassId];
		if( arraySfx != null && arraySfx.length > 0 ) snd = arraySfx.shift() as Sound2D;
		else snd = _factory.CreateSound2DInstance( metaSound2D );
		return snd;
	}
	
	public virtual MusicTrack GetMusic(MetaMusic metaMusic) {
		int sfxClassId = metaMusic.instanceType;
		MusicTrack mTrack = null;
		SfxArray arraySfx = _cache[sfxClassId];
		if( arraySfx != null && arraySfx.length > 0 ) mTrack = arraySfx.shift() as MusicTrack;
		else mTrack = _factory.CreateMusicInstance( metaMusic );
		return mTrack;
	}

	public virtual void AddToCache(Sfx gameElement) {
		int sfxClassId = gameElement.metaInfo.instanceType;
		SfxArray  arraySfx = null;
		
		// Lists are created on first use, so untouched slots stay null and GetNbInCacheById counts
		// them as zero.
		if( _cache[sfxClassId] == null) _cache[sfxClassId] = new SfxArray();
		arraySfx = _cache[sfxClassId];
		arraySfx.push( gameElement );
		_activeCacheId.AddIfNotIn( sfxClassId );
	}
	
	public virtual void ClearCache() {
		for(int i = 0; i < _activeCacheId.length; i ++ ) _cache[_activeCacheId.vectorArray[i]].Clear();
		_activeCacheId.Clear ();
	}
	
	public virtual int GetNbInCacheById(int id) { return (_cache[id] != null) ? _cache[id].length : 0; }	
	
	public virtual int GetNbInCache() {
	  int returnNb = 0;
	  for(int i = 0; i < _activeCacheId.length; i ++ )  returnNb += GetNbInCacheById( _activeCacheId.vectorArray[i] );
	  return returnNb;	
	}
	
	//PROPERTIES ------------------------------------------------------
	public virtual SfxFactory factory { get { return _factory; } }
}
