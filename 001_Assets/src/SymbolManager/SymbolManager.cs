/*
 * Unity component that drives a display-list game: it prepares the table of MetaFla resources,
 * creates the stage and the main game object, and turns MetaDisplayObject descriptions into
 * display objects. PreloadFrame advances in steps across calls: the first call sizes the MetaFla
 * tables, and later calls run Init and then create the main game once. MetaFla assets are loaded
 * from Resources on first use, by GetMetaDisplayObject or PreloadMetaFla. CreateNewSymbol and
 * CacheDisplayObject share per-type pools, so objects returned through CacheDisplayObject are
 * reused by later creations.
 */
using System;
using UnityEngine;

[Serializable]
public class SymbolManager : MonoBehaviour
{
	/// <summary>
	/// Set by Init; getInstance returns null until some instance has run Init.
	/// </summary>
	[NonSerialized] private static SymbolManager _instance;
	public MetaFla[] metaFlas;
	public string[] metaFlasToLoad;
	/// <summary>
	/// Parallel to metaFlasToLoad: an entry is true once the MetaFla at that index has been loaded
	/// into metaFlas.
	/// </summary>
	public bool[] metaFlasToLoaded;
	private int metaFlasLoadedIndex = 0;
	private Stage _stage;
	public bool mainCreated = false;
	public bool isInit = false;
	private int _cpt = 0;
	/// <summary>
	/// Pools of released objects, filled by CacheDisplayObject and drained by CreateNewSymbol.
	/// </summary>
	private MovieClipArray _cachedMovieClip = new MovieClipArray();
	private ButtonSelectArray _cachedButtonSelect = new ButtonSelectArray();
	private AnimationAssetArray _cachedAnimationAsset = new AnimationAssetArray();
	private ShapeObjectArray _cachedShapeObject = new ShapeObjectArray();
	private TextFieldArray _cachedTextField = new TextFieldArray();
	private MainGame _main;
	
	protected virtual void UpdateFrame()
	{
		// Requires the main game created by PreloadFrame; _main is null before that.
		_main.Update();
	}
	
	public virtual void StartGame()
	{
	}
	
	public virtual float GetPrctPreloadComplete()
	{
		// While loading, progress is the loaded share of metaFlasToLoad scaled to 0.4 (2 of 5
		// gives 0.16); afterwards it reports 0.4 before Init, 0.45 before the main game exists and
		// 0.5 once it does.
		return ((metaFlasToLoad == null || metaFlasLoadedIndex >= metaFlasToLoad.Length) ? ((!isInit) ? 0.4f : ((!mainCreated) ? 0.45f : 0.5f)) : (((float)metaFlasLoadedIndex + (float)0) / metaFlasToLoad.Length * 0.4f));
	}
	
	public virtual void PreloadFrame()
	{
		// Reads metaFlasToLoad.Length, so the list must be set before the first call.
		if (metaFlasLoadedIndex < metaFlasToLoad.Length)
		{
			if (metaFlasLoadedIndex == 0)
			{
				metaFlas = new MetaFla[metaFlasToLoad.Length];
				metaFlasToLoaded = new bool[metaFlasToLoad.Length];
				for (var i = 0; i < metaFlasToLoad.Length; i++)
				{
					metaFlasToLoaded[i] = false;
				}
			}
			// Moves the index straight to the end: no MetaFla is loaded here, only the tables are
			// sized, and actual loading happens on first request.
			metaFlasLoadedIndex = metaFlasToLoad.Length;
		}
		else
		{
			if (!isInit)
			{
				Init();
			}
			if (!mainCreated)
			{
				// Runs once; the main game is added to the stage before its own Init is called.
				mainCreated = true;
				_main = CreateMain();
				if (_main == null)
				{
					throw new Error("Must override SymbolManager.CreateMain");
				}
				_stage.addChild(_main);
				_main.Init();
			}
		}
	}
	
	protected virtual void Init()
	{
		if (isInit)
		{
			return;
		}
		Math.Init();
		_instance = this;
		_stage = new Stage();
		// Fixed 480 by 320 stage size.
		_stage.stageWidth = 480;
		_stage.stageHeight = 320;
		isInit = true;
	}
	
	public virtual MetaDisplayObject GetMetaDisplayObject(int idFla, int classId)
	{
		// Out-of-range ids log and return null instead of throwing.
		if (idFla >= metaFlas.Length || idFla <= -1)
		{
			Debug.Log("GetMetaDisplayObject : " + idFla + "/" + classId);
			return null;
		}
		if (!metaFlasToLoaded[idFla])
		{
			// Loads the resource named at the same index on first request and keeps it in
			// metaFlas.
			metaFlas[idFla] = (MetaFla)Resources.Load(metaFlasToLoad[idFla], typeof(MetaFla));
			metaFlasToLoaded[idFla] = true;
		}
		return metaFlas[idFla].GetMetaDisplayObject(classId);
	}
	
	public virtual void PreloadMetaFla(int idFla)
	{
		if (!metaFlasToLoaded[idFla])
		{
			metaFlas[idFla] = (MetaFla)Resources.Load(metaFlasToLoad[idFla], typeof(MetaFla));
			metaFlasToLoaded[idFla] = true;
		}
	}
	
	public virtual void UnloadMetaFla(int i)
	{
		if (metaFlasToLoaded[i])
		{
			// Drops the reference and clears the flag, so the next request loads it again.
			metaFlas[i] = null;
			metaFlasToLoaded[i] = false;
		}
	}
	
	public virtual DisplayObject CreateNewSymbol(MetaDisplayObject m)
	{
		// Text fields and shapes are built from m itself; other kinds are first resolved through
		// GetMetaDisplayObject by fla id and class id.
		if (m.isTextField())
		{
			TextField textField = (_cachedTextField.length > 0) ? _cachedTextField.pop() : new TextField();
			textField.LoadFromMeta(m);
			return textField;
		}
		if (m.isShape())
		{
			ShapeObject shape = (_cachedShapeObject.length > 0) ? _cachedShapeObject.pop() : new ShapeObject();
			shape.LoadFromMeta(m);
			return shape;
		}
		var meta = GetMetaDisplayObject(m.metaFlaId, m.theClassId);
		// The order matters: a button description is handled before an animation asset, and
		// anything else becomes a MovieClip.
		if (meta.isButton)
		{
			ButtonSelect button = (_cachedButtonSelect.length > 0) ? _cachedButtonSelect.pop() : new ButtonSelect();
			button.LoadFromMeta(meta);
			return button;
		}
		if (meta.isAnimAsset)
		{
			AnimationAsset asset = (_cachedAnimationAsset.length > 0) ? _cachedAnimationAsset.pop() : new AnimationAsset();
			asset.LoadFromMeta(meta);
			return asset;
		}
		MovieClip clip = (_cachedMovieClip.length > 0) ? _cachedMovieClip.pop() : new MovieClip();
		clip.LoadFromMeta(meta);
		return clip;
	}
	
	public virtual void CacheDisplayObject(DisplayObject d)
	{
		// Each object goes to the pool of the first matching type, checked in the same order that
		// CreateNewSymbol uses; FlashAnimation is kept out of the MovieClip pool, so it is not
		// reused.
		if (d is TextField)
		{
			_cachedTextField.push(d as TextField);
		}
		else
		{
			if (d is ShapeObject)
			{
				_cachedShapeObject.push(d as ShapeObject);
			}
			else
			{
				if (d is ButtonSelect)
				{
					_cachedButtonSelect.push(d as ButtonSelect);
				}
				else
				{
					if (d is AnimationAsset)
					{
						_cachedAnimationAsset.push(d as AnimationAsset);
					}
					else
					{
						if (d is MovieClip && !(d is FlashAnimation))
						{
							_cachedMovieClip.push(d as MovieClip);
						}
					}
				}
			}
		}
		var c = d as DisplayObjectContainer;
		DisplayObject child = null;
		if (c != null)
		{
			// Children are detached one at a time from the front and cached recursively, so a
			// whole subtree returns to the pools and the container is left empty.
			while (c.numChildren > 0)
			{
				child = c.firstChild;
				c.removeChild(child);
				CacheDisplayObject(child);
			}
		}
	}
	
	protected virtual MainGame CreateMain()
	{
		// Subclasses override this; the null result makes PreloadFrame throw.
		return null;
	}
	
	public virtual Stage stage
	{
		get { return _stage; }
	}
	
	public virtual MainGame main
	{
		get { return _main; }
	}
	
	public static SymbolManager getInstance()
	{
		// The instance that most recently ran Init.
		return _instance;
	}
	
}
