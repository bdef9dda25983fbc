/*
 * Pools Unity GameObjects for display objects and drives both the preload phase and the per-frame
 * loop. GetPrefabById gives a display object a MetaCachedGO in one of three ways: it reuses the
 * one the object already holds, pops one from a free list keyed by cache id, or instantiates a new
 * one. Every new or popped entry is pushed onto a singly linked active list. On each UpdateFrame,
 * CacheAll moves any active entry that was not requested since the previous pass back to its free
 * list, and marks the rest unused and hidden. Lite sprites all share cache slot 0 and point at a
 * hidden master PackedSprite for their prefab id. ClearCache and UnloadAll only set flags, which
 * UpdateFrame applies after drawing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PrefabManager : SymbolManager
{
	/// <summary>
	/// Set in Init and returned by getInstance; it is null until Init runs.
	/// </summary>
	[NonSerialized]
	static PrefabManager _instance;
	public bool loadOnInit;
	public GameObject litePackedSprite;
	public bool isHD = true;
	/// <summary>
	/// Prefab assets indexed by prefab id; they are loaded lazily from Resources and cleared on
	/// unload so they can be loaded again later.
	/// </summary>
	GameObject[] _prefabById;
	/// <summary>
	/// Inactive master instances, one per flash prefab id; lite copies borrow their PackedSprite
	/// through _packedSprite.
	/// </summary>
	GameObject[] _masterPackedSprite;
	PackedSprite[] _packedSprite;
	Texture2D[] _texture2d;
	/// <summary>
	/// True once a master instance exists for that id; both the instantiation path and the shape
	/// path check it before creating another master.
	/// </summary>
	bool[] _loadedSprite;
	/// <summary>
	/// Heads of the free lists, indexed by cache id and linked through nextCachedGO; slot 0 also
	/// holds every pooled lite object.
	/// </summary>
	MetaCachedGO[] _cachedPrefabsById;
	
	/// <summary>
	/// Head of the active list, linked through nextActiveGO; new entries go at the front.
	/// </summary>
	MetaCachedGO _firstActive;
	int _numActive;
	
	DisplayObjectRenderer _stageRenderer;
	
	/// <summary>
	/// Deferred requests, set by ClearCache and UnloadAll and consumed at the end of UpdateFrame.
	/// </summary>
	bool _clearCache;
	bool _unloadAll;
	
	bool _allPrerendered;
	int _preloadSoundsIndex = -1;
	int _numPreloads;
	int _totalToPreload = 1;
	int _numLite;
	int _numLiteToPreload = 3;
	float _prctPreloaded;
	/// <summary>
	/// Preloaded one per frame by CheckPreRender; Init resets _totalToPreload to this array's
	/// length.
	/// </summary>
	string[] _prefabsToPreload = new string[]{"RS_Interfaces", "RS_AllVisual"};
	/// <summary>
	/// UnloadAllNow skips the master sprite of this entry so it stays loaded.
	/// </summary>
	string _transition = "SK_Interfaces2";
	
	[NonSerialized]
	static int NUM_CACHED_MIN = 20;
	protected override void Init(){
		base.Init();
			stage.stageWidth = (float)VersionInfo.resolutionWidth;
			stage.stageHeight = (float)VersionInfo.resolutionHeight;
			Stage.STAGE_WIDTH = (int)stage.stageWidth;
			Stage.STAGE_HEIGHT = (int)stage.stageHeight;
			
			stage.hitArea.width = 2048;
			stage.hitArea.height = 2048;
			
		_instance = this;
		
		// The nine extra slots hold ids at or above numPrefabs; the two text prefab ids below use
		// the first two. The per-sprite arrays that follow have only numPrefabs slots.
		_prefabById = new GameObject[numPrefabs+9];
		_cachedPrefabsById = new MetaCachedGO[numPrefabs+9];
		_masterPackedSprite = new GameObject[numPrefabs];
		_loadedSprite = new bool[numPrefabs];
		_packedSprite = new PackedSprite[numPrefabs];
		_texture2d = new Texture2D[numPrefabs];
		
		for(int i = 0; i < _masterPackedSprite.Length;i++)
		{
			_masterPackedSprite[i] = null;
			_packedSprite[i] = null;
			_loadedSprite[i] = false;
		}
		
		// Text ids sit just past the flash ids, so the prefabId < _texture2d.Length check in
		// InstantiatePrefab skips texture loading for them.
		_textprefab_aharoni = numPrefabs;
		_textprefab_arial = numPrefabs+1;
		
		_stageRenderer = (DisplayObjectRenderer)gameObject.AddComponent(typeof(DisplayObjectRenderer));
		_stageRenderer.displayObject = stage;
		
		_allPrerendered = false;
		_preloadSoundsIndex = -1;
		_numPreloads = 0;
		_totalToPreload = _prefabsToPreload.Length;
	}
	
	public virtual void OnApplicationQuit(){
		FlurryBinding.endTimedEvent("SessionTime");
	}
	
	public virtual void OnApplicationPause(bool pause){
		if(pause && SK_Game.getinstance() != null) SK_Game.getinstance().onFocusOut(null);
	}
	
	/// <summary>
	/// While loadOnInit is set, this runs preload steps and never calls UpdateFrame. Once init is
	/// done, the main object exists and progress is at least 1, the game starts once and later
	/// frames run UpdateFrame.
	/// </summary>
	public virtual void Update(){
		if(loadOnInit){
			if(GetPrctPreloadComplete() < 1) PreloadFrame();
			if(isInit){
				if(mainCreated && GetPrctPreloadComplete() >= 1){
					StartGame();
					loadOnInit = false;
				}
			}
		}
		else{
			UpdateFrame();
		}
		
	}
	
	public override void StartGame(){
		base.StartGame();
		_gameStarted = true;
	}
	
	/// <summary>
	/// Linear scan that returns the first entry whose docName matches, or null.
	/// </summary>
	public virtual MetaFla GetMetaFlaByName(string name)
	{
		
		int i = 0;
		for(;i < metaFlas.Length; i++)
		{
			MetaFla metaFla = metaFlas[i];
			if(metaFla.docName == name)
			{
				return metaFla;
			}
			
		}
        return null;
	}
	
	/// <summary>
	/// The returned index is used as a prefab id throughout this class; -1 means the name is
	/// unknown.
	/// </summary>
	public virtual int GetMetaFlaIdByName(string name)
	{
		int i = 0;
		for(;i < metaFlasToLoad.Length; i++)
		{
			if(metaFlasToLoad[i] == name)
			{
				return i;
			}
		}
		return -1;
	}
	
	public virtual TextAsset GetFontTextAsset(string str){
		return null;
	}
	
	public virtual TextAsset GetFontAsset(string str){
		return null;
	}
	
	/// <summary>
	/// CacheAll runs before Draw, so only objects requested in the previous frame stay visible. The
	/// unload runs before the cache clear, so entries pooled by UnloadAllNow are then destroyed by
	/// ClearCacheNow.
	/// </summary>
	protected override void UpdateFrame(){
		base.UpdateFrame();
		
		CacheAll();
		_stageRenderer.Draw();
		if(_clearCache || _unloadAll){
			if(_unloadAll){
				_unloadAll = false;
				UnloadAllNow();
			}
			_clearCache = false;
			ClearCacheNow();
		}
	}
	
	public override void PreloadFrame(){
		base.PreloadFrame();
		
		if(mainCreated){
			if(isInit){
				if(!_allPrerendered) CheckPreRender();
			}
		}
		
		
	}
	
	/// <summary>
	/// Adds half of the fraction of named preloads done. For example, a base value of 0.5 with 1 of
	/// 2 done gives 0.5 + 1/2*0.5 = 0.75. The float cast avoids integer division.
	/// </summary>
	public override float GetPrctPreloadComplete(){
		float __prctLoadedBeforeSound = base.GetPrctPreloadComplete();
		return (mainCreated && isInit)? 
			__prctLoadedBeforeSound+(_numPreloads+0)/(float)_totalToPreload*0.5f
		:	__prctLoadedBeforeSound;
			
	}
	/// <summary>
	/// Loads one entry per call, spreading the cost over frames; _allPrerendered is set on the call
	/// after the last entry.
	/// </summary>
	void CheckPreRender(){
		if(_numPreloads<_prefabsToPreload.Length){
			string toPing = _prefabsToPreload[_numPreloads];
			PreloadSingle(toPing);
			_numPreloads++;
		}
		else{
			_allPrerendered = true;
		}
	}
	
	/// <summary>
	/// Walks the free list for this cache id and counts its length.
	/// </summary>
	int GetNumPrefabsCachedById(int prefabId){
		MetaCachedGO cached = _cachedPrefabsById[prefabId];
		int num = 0;
		while(!RuntimeServices.EqualityOperator(cached, null)){
			num++;
			cached = cached.nextCachedGO;
		}
		return num;
	}
	
	/// <summary>
	/// Counts active entries with this id; a lite entry also counts toward any id at or above
	/// numPrefabs.
	/// </summary>
	int GetNumPrefabsActiveById(int prefabId){
		MetaCachedGO active = _firstActive;
		int num = 0;
		while(!RuntimeServices.EqualityOperator(active, null)){
			if((active.isLite && prefabId >= numPrefabs ) || active.id == prefabId) num++;
			active = active.nextActiveGO;
		}
		return num;
	}
	
	
	/// <summary>
	/// Mark-and-sweep over the active list. An entry still flagged notUsed was not requested since
	/// the last pass, so it is pooled and unlinked. Any other entry is flagged notUsed and hidden
	/// until GetPrefabById claims it again. For example, with A (claimed) followed by B
	/// (unclaimed), A stays hidden in the list and B goes to its free list.
	/// </summary>
	void CacheAll(){
		ColliderListener.CacheAll();
		
		MetaCachedGO active;
		MetaCachedGO previous = null;
		MetaCachedGO next = null;
		active = _firstActive;
		while(!RuntimeServices.EqualityOperator(active, null)){
			next = active.nextActiveGO;
			if(active.notUsed){
				CacheGO(active);
				if(RuntimeServices.EqualityOperator(active, _firstActive)) _firstActive = next;
				// previous only advances past entries that survive, so splicing here keeps the
				// chain intact.
				if(!RuntimeServices.EqualityOperator(previous, null)) previous.nextActiveGO = next;
				active.nextActiveGO = null;
				_numActive--;
			}else{
				active.notUsed = true;
				active.renderer.enabled = false;
				previous = active;
			}
			
			active = next;
		}
	}
	
	/// <summary>
	/// Pushes the entry onto the head of its free list; lite entries share slot 0 whatever their
	/// id.
	/// </summary>
	void CacheGO(MetaCachedGO m){
		m.nextCachedGO = _cachedPrefabsById[m.cacheId];
		_cachedPrefabsById[m.cacheId] = m;
		m.onCache();
	}
	
	public virtual void ClearCache(){
		_clearCache = true;
	}
	
	/// <summary>
	/// Destroys every pooled object in every slot; entries on the active list are untouched.
	/// </summary>
	void ClearCacheNow(){
		
		for(int i = 0; i < _cachedPrefabsById.Length; i++){
			MetaCachedGO cached = _cachedPrefabsById[i];
			MetaCachedGO next = null;
			_cachedPrefabsById[i] = null;
			while(!RuntimeServices.EqualityOperator(cached, null)){
				next = cached.nextCachedGO;
				cached.Dispose(); UnityEngine.Object.Destroy(cached.go);
				cached = next;
				
			}
			
		}
	}
	
	/// <summary>
	/// Loads the prefab on first use. For flash ids it also loads a texture named after the path
	/// segment following the first "/" and sets it on the shared material, which affects every
	/// instance. For example, "FlashPrefabs/Name_HD" with isHD set loads "PngHD/Name_HD".
	/// </summary>
	MetaCachedGO InstantiatePrefab(int prefabId, String loadName, bool isLite){
		GameObject prefab = _prefabById[prefabId];
		
		
		if(prefab == null) {
			_prefabById[prefabId] = Resources.Load(loadName) as GameObject;
			prefab = _prefabById[prefabId];
			if(prefabId < _texture2d.Length){
				UnityScript.Lang.Array loadNameTab = FlashUtils.mySplit(loadName, "/");
				Debug.Log(loadNameTab);
				String loadNameWithoutFolder = (String)RuntimeServices.Coerce(loadNameTab[1], typeof(String));
				if(isHD) _texture2d[prefabId] = Resources.Load("PngHD/"+loadNameWithoutFolder) as Texture2D;
				else _texture2d[prefabId] = Resources.Load("Png/"+loadNameWithoutFolder) as Texture2D;
				prefab.renderer.sharedMaterial.mainTexture 
					= _texture2d[prefabId];
			}
		}
		
		GameObject go = null;
		MetaCachedGO m = new MetaCachedGO();
		
		// Full instance: its own cache slot, plus the SpriteText component if it has one.
		if(isLite == false){
			go = Object.Instantiate(prefab) as GameObject;
			if(VersionInfo.resolutionResizeTexture == 0.5f) go.layer = 1;
			m.id = prefabId;
			m.cacheId = prefabId;
			m.packedSprite = go.GetComponent(typeof(SpriteText)) as SpriteText;
		}
		else{
		
			// Creates the master once per id and deactivates it; every lite copy shares its
			// PackedSprite.
			if(_loadedSprite[prefabId] == false){
				_masterPackedSprite[prefabId] = Object.Instantiate(prefab) as GameObject;
				_masterPackedSprite[prefabId].active = false;
				_packedSprite[prefabId] = 
					_masterPackedSprite[prefabId].GetComponent(typeof(PackedSprite)) as PackedSprite;
				_loadedSprite[prefabId] = true;
			}
			GameObject mainPrefab = _masterPackedSprite[prefabId];
			PackedSprite mainPackedSprite = _packedSprite[prefabId];
			
			LitePackedSprite liteSprite = null;
			
			
			// Lite object cloned from the litePackedSprite template and given the master's
			// material; cacheId 0 puts it in the shared lite pool.
			go = Object.Instantiate(litePackedSprite) as GameObject;
			go.renderer.sharedMaterial = mainPrefab.renderer.sharedMaterial;
			liteSprite = go.GetComponent(typeof(LitePackedSprite)) as LitePackedSprite;
			liteSprite.packedSprite = mainPackedSprite;
			
			m.id = prefabId;
			m.cacheId = 0;
			m.packedSprite = liteSprite;
			_numLite++;
		}
		m.go = go;
		
		m.meshF = go.GetComponent(typeof(MeshFilter)) as MeshFilter;
		m.textMesh = go.GetComponent(typeof(TextMesh)) as TextMesh;
		m.isLite = isLite;
		// Mesh.vertices returns a copy, so the array is read once here and kept.
		if(m.meshF != null){
			m.mesh = m.meshF .sharedMesh;
			m.meshVertices = m.mesh.vertices;
		}
		
		m.transform = go.transform;
		
		m.renderer = go.renderer;
		if(m.renderer != null){
			m.material = m.renderer.sharedMaterial;
		}
		
		m.transform.position = new Vector3(240, -160, 0);
		m.firstDraw = true;
		return m;
	}
	
	bool _gameStarted;
	
	/// <summary>
	/// A display object that already holds an entry is re-flagged used and shown, which keeps it
	/// alive through the next CacheAll. Otherwise an entry is popped or created, pushed onto the
	/// active list and bound to s.
	/// </summary>
	public virtual MetaCachedGO GetPrefabById(int prefabId, String loadName, DisplayObject s, int packedSpriteFrame, bool isLite, bool isShape){
		if(s.hasMetaGo){
			s.metaGo.notUsed = false;
			s.metaGo.renderer.enabled = true;
			return s.metaGo;
		}
		else{
			MetaCachedGO m = null;
			int __cacheId;
			if(isLite) __cacheId = 0;
			else __cacheId = prefabId;
			m = _cachedPrefabsById[__cacheId];
			MetaCachedGO retour = null;
			
			// "_HD" is appended only for shape or lite requests; text prefabs keep their name.
			if(isHD){
				if(isShape || isLite){
					loadName += "_HD";
				}
			}
			
			
			if(RuntimeServices.EqualityOperator(m, null)){
				retour = InstantiatePrefab(prefabId, loadName, isLite);
			}
			else{
				// Pops the head of the free list and detaches it before reuse.
				_cachedPrefabsById[__cacheId] = m.nextCachedGO;
				retour = m;
				retour.nextCachedGO = null;
				retour.onUncache();
			}
			
			
			retour.nextActiveGO = _firstActive;
			_firstActive = retour;
			
			// A pooled lite object may have served another id, so it is rebound to this id's
			// master sprite (created here if needed) and moved to the requested frame.
			if(isShape){
				LitePackedSprite __liteSprite = retour.packedSprite as LitePackedSprite;
				if(_loadedSprite[prefabId] == false){
					GameObject __prefab = _prefabById[prefabId];
					if(__prefab == null) {
						_prefabById[prefabId] = Resources.Load(loadName) as GameObject;
						__prefab = _prefabById[prefabId];
						if(prefabId < _texture2d.Length){
							UnityScript.Lang.Array __loadNameTab = FlashUtils.mySplit(loadName, "/");
							Debug.Log(__loadNameTab);
							String __loadNameWithoutFolder = (String)RuntimeServices.Coerce(__loadNameTab[1], typeof(String));
							if(isHD) _texture2d[prefabId] = Resources.Load("PngHD/"+__loadNameWithoutFolder) as Texture2D;
							else _texture2d[prefabId] = Resources.Load("Png/"+__loadNameWithoutFolder) as Texture2D;;
							__prefab.renderer.sharedMaterial.mainTexture 
								= _texture2d[prefabId];
						}
						
					}
					
					
					_masterPackedSprite[prefabId] = Object.Instantiate(__prefab) as GameObject;
					_masterPackedSprite[prefabId].active = false;
					_packedSprite[prefabId] = 
						_masterPackedSprite[prefabId].GetComponent(typeof(PackedSprite)) as PackedSprite;
					_loadedSprite[prefabId] = true;
					
				}
				__liteSprite.packedSprite = _packedSprite[prefabId];
				__liteSprite.GotoFrame(packedSpriteFrame);
			}
			
			_numActive++;
			
			retour.notUsed = false;
			retour.displayObject = s;
			retour.firstDrawPerCache = true;
			
			s.metaGo = retour;
			s.hasMetaGo = true;
			
			return retour;
		}
	}
	
	public virtual void UnloadAll(){
		_unloadAll = true;
	}
	
	/// <summary>
	/// Pools active entries first, then releases each loaded id except the transition entry:
	/// master, meta, texture and prefab. A later request loads them again lazily.
	/// </summary>
	public virtual void UnloadAllNow(){
		int transitionIndex = GetMetaFlaIdByName(_transition);
		CacheAll();
		
		for(int i = 0; i < _masterPackedSprite.Length; i++){
			if(i != transitionIndex){
				if(_loadedSprite[i]){
					if(metaFlas[i]) Debug.Log("Destroyed : "+i+"/"+metaFlas[i].docName);
					Object.DestroyImmediate(_masterPackedSprite[i]);
					
					UnloadMetaFla(i);
					
					// Detaches the texture from the shared material before unloading the asset.
					_prefabById[i].renderer.sharedMaterial.mainTexture = null;
					Resources.UnloadAsset(_texture2d[i]);
					_texture2d[i] = null;
					_masterPackedSprite[i] = null;
					_packedSprite[i] = null;
					_prefabById[i] = null;
					
					_loadedSprite[i] = false;
				}
			}
		}
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// prefabId -1 marks an unresolved field; the name and id are resolved once and stored on the
	/// field. Text requests are neither lite nor shape, so they use the font id's own pool.
	/// </summary>
	public virtual MetaCachedGO GetPrefabByTextField(TextField s){
		if(s.prefabId == -1){
			s.prefabName = 
					getInstance().GetFontPrefabFromFontName(s.fontNameUsed);
		
			s.prefabId = 
					getInstance().GetPrefabIdFromFontName(s.fontNameUsed);
		}
		return GetPrefabById(s.prefabId, s.prefabName, s, -1, false, false);
	}
	
	int _textprefab_aharoni       ;
	int _textprefab_arial         ;
	
	/// <summary>
	/// Unmatched names are logged and fall back to the aharoni id.
	/// </summary>
	public virtual int GetPrefabIdFromFontName(String fontName){
		int retour;
		if(fontName == "masterforce solid")								retour = _textprefab_aharoni;
		else if(fontName == "arial")									retour = _textprefab_arial;
		else{
			Debug.Log("impossible de trouver le id du font     "+fontName);
			retour = _textprefab_aharoni;
		}
		return retour;
	}
	
	public virtual String GetFontPrefabFromFontName(String fontName){
		
		
		String retour;
		if(fontName == "masterforce solid")										retour =  "TextPrefab_MasterForce";
		else if(fontName == "arial")											retour =  "TextPrefab_Arial";
		else{
			Debug.Log("impossible de trouver le nom du prefab   "+fontName);
			retour = "TextPrefab_Aharoni";
		}
		return retour;
	}
	
	/// <summary>
	/// Progress is set after each name as k/length, so 4 names give 0, 0.25, 0.5 and 0.75.
	/// </summary>
	public virtual void Preload(UnityScript.Lang.Array flaToPreload){
		String metaFlaName = null;
		
		_prctPreloaded = 0;
			for(int k = 0; k < flaToPreload.length; k++){
				metaFlaName = (String)RuntimeServices.Coerce(flaToPreload[k], typeof(String));
				PreloadSingle(metaFlaName);
				
				_prctPreloaded = (float)k/flaToPreload.length;
			}
			
	}
	
	/// <summary>
	/// Unknown names are ignored. The meta is loaded even when the sprite already exists. Otherwise
	/// one lite object is created, which also builds the master, and is pooled at once to warm the
	/// cache.
	/// </summary>
	public virtual void PreloadSingle(String metaFlaName){
		int index = 0;
			MetaCachedGO go = null;
			index = GetMetaFlaIdByName(metaFlaName);
			if(index == -1) return;
			
			
			PreloadMetaFla(index);
			Debug.Log("PreLoading : "+metaFlaName);
			if(_loadedSprite[index]) return;
			if(isHD) metaFlaName += "_HD";
			go = InstantiatePrefab(index, "FlashPrefabs/"+metaFlaName, true);
			CacheGO(go);
			
	}
	
	/// <summary>
	/// Releases the same resources as UnloadAllNow, but only for named entries; unknown or unloaded
	/// names are skipped, and assets are swept only if something was released.
	/// </summary>
	public virtual void Unload(UnityScript.Lang.Array flaToUnload){
		String metaFlaName = null;
			int index = 0;
			bool anyUnloaded = false;
			for(int k = 0; k < flaToUnload.length; k++){
				metaFlaName = (String)RuntimeServices.Coerce(flaToUnload[k], typeof(String));
				index = GetMetaFlaIdByName(metaFlaName);
				if(index == -1) {
					continue;
				}
				if(!_loadedSprite[index]) continue;
				Debug.Log("Unloading : "+metaFlaName);
				Object.DestroyImmediate(_masterPackedSprite[index]);
				
				UnloadMetaFla(index);
				
				_prefabById[index].renderer.sharedMaterial.mainTexture = null;
				Resources.UnloadAsset(_texture2d[index]);
				_texture2d[index] = null;
				_masterPackedSprite[index] = null;
				_packedSprite[index] = null;
				_prefabById[index] = null;
				
				_loadedSprite[index] = false;
				anyUnloaded = true;
			}
			
			if(anyUnloaded){
				Resources.UnloadUnusedAssets();
			}
	}
  	
	/// <summary>
	/// Shape objects always request lite, shape entries.
	/// </summary>
	public virtual MetaCachedGO GetPrefabByShapeObject(ShapeObject s){
		return GetPrefabById(s.prefabId, s.prefabName, s, s.packedSpriteframe, true, true);
	}
	
	/// <summary>
	/// Sizes the arrays in Init; subclasses may count prefabs differently.
	/// </summary>
	public virtual int numPrefabs {
		get{
			return metaFlas.Length;
		}
	}
	
	protected override MainGame CreateMain(){
		return new SK_Main();
	}
	
	public static PrefabManager getInstance(){
		return _instance;
	}
	
}
