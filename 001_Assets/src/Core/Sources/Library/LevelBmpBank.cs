/*
 * Keeps one shared bank of level bitmaps keyed by string. Images are queued with AddPNGToLoad
 * before a load starts. StartLoading records the callbacks and the queue size, then hands off to
 * NextLoad, and EndLoad marks the bank ready, fires the completion callback once and frees the
 * image groups. GetBitmapDataFromStr returns a cached bitmap, or renders one layer part from an
 * animation and caches it. Each stored bitmap sits both in a keyed table and in an ordered list,
 * and Destroy disposes them through that list.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using Array = UnityScript.Lang.Array;

[Serializable]
public partial class LevelBmpBank {
	[NonSerialized]
	private static LevelBmpBank _instance;
	
	//SPAWN PNG
	private Array _tabPNGToLoad;
	/// <summary>
	/// Key to BitmapData; a key present here is refused by AddPNGToLoad, and the ordered list
	/// beside it holds the same bitmaps in insertion order.
	/// </summary>
	private Hashtable _tabAvailablePNG;
	private Array _tabAvailablePNGByIndex;
	
	private bool _bIsLoading;
	private bool _bFinishLoading;
	private uint _nPngToLoad;
	private float _nProgress;
	
	private string _strCrntLoad;
	
	private Array _dynamicPng;
	private Array _allDynamicPngs;
	
	//TIMER
	private int DELAY_WAIT;
	private int _delayCount;
	
	//CALLBACK
	private Callback _callbackCompleted;
	private Callback _callbackProgress;
	
	//CONTEXT
	private Game _context;
	
	//CHECK
	private BitmapData _blankBmpCheck;
	
	public LevelBmpBank() {
		_tabPNGToLoad = new Array();
		_tabAvailablePNG = new Hashtable();
		_tabAvailablePNGByIndex = new Array();
		_strCrntLoad = string.Empty;
		_dynamicPng = new Array();
		_allDynamicPngs = new Array();
		_delayCount = DELAY_WAIT;
	}
	
	public static LevelBmpBank getinstance(){
		if(_instance == null) _instance = new LevelBmpBank();
		return _instance;
	}
	
	/// <summary>
	/// Returns false and queues nothing while a load runs, when the path already has a bitmap, or
	/// when the same path is already queued; otherwise appends a LayerAndPath and returns true.
	/// </summary>
	public virtual bool AddPNGToLoad(string strPath, LevelLayer layer, bool isDynamic){
		bool retBool = true;
		
		if(_bIsLoading){
			Debug.Log("ERROR :: VisualFactory_c :: AddPNGToLoad :: Visual is Loading");
			retBool = false;
		}
		else if(_tabAvailablePNG[strPath] != null){
			retBool = false;
		}
		else{
			for(int i = 0; i < _tabPNGToLoad.length; i++){
				LayerAndPath queued = _tabPNGToLoad[i] as LayerAndPath;
				if(queued != null && strPath == queued.path) return false;
			}
			
			_tabPNGToLoad.push(new LayerAndPath(strPath, layer, isDynamic));
		}
		
		return retBool;
	}
	
	/// <summary>
	/// Stores both callbacks, records the queue length used by GetProgress, resets progress and
	/// starts the first load through NextLoad; IsReady stays false until EndLoad.
	/// </summary>
	public virtual void StartLoading(Callback callbackOnComplete, Callback callbackProgress){
		_callbackCompleted = callbackOnComplete;
		_callbackProgress = callbackProgress;
		
		if(_bIsLoading) new Error("VisuelFactory :: StartLoading :: Already Loading");
		_bIsLoading = true;
		_bFinishLoading = false;
		
		_nPngToLoad = (uint)_tabPNGToLoad.length;
		_nProgress = 0;
		NextLoad();
	}

	/// <summary>
	/// Bitmaps that IsBlank flags are dropped rather than stored, so that key stays absent from the
	/// bank.
	/// </summary>
	public virtual void AddBitmap(string index, BitmapData bd){
		if(IsBlank(bd))return;
		_tabAvailablePNG[index] = bd;
		_tabAvailablePNGByIndex.push(bd);
	}
	
	/// <summary>
	/// Reuses one zero-filled transparent reference bitmap and rebuilds it only when the size
	/// changes; e.g. several 512x512 inputs share one reference until a 256x256 one arrives.
	/// </summary>
	private bool IsBlank(BitmapData bd){
		if(_blankBmpCheck ==null) _blankBmpCheck = new BitmapData(bd.width, bd.height,true, 0);
		else if(_blankBmpCheck.width != bd.width || _blankBmpCheck.height != bd.height) _blankBmpCheck = new BitmapData(bd.width, bd.height, true, 0);
		
		return bd.compare(_blankBmpCheck);
	}

	public virtual bool IsReady () { return _bFinishLoading; }

	public virtual float GetProgress(){
		float retFloat = ((float)_nPngToLoad -  1 - _tabPNGToLoad.length) / _nPngToLoad;
		retFloat += (_nProgress * (1f / _nPngToLoad));
		return retFloat;
	}

	/// <summary>
	/// The callback is cleared after firing, so it runs once per StartLoading.
	/// </summary>
	private void EndLoad(){
		_bIsLoading = false;
		_bFinishLoading = true;
		if(_callbackCompleted != null){
			_callbackCompleted.DoCallback();
			_callbackCompleted = null;
		}
		
		DestroyPngOfMc();
	}
	
	public virtual BitmapData GetBitmapDataFromStr(string str, LevelLayer layer){return GetBitmapDataFromStr(str, layer, false);}
	
	/// <summary>
	/// The key is split on '~' into a class name or numeric id, then the column and row of the
	/// part; a name is resolved through the animation factory and throws if it is unknown. The
	/// animation is scaled by the layer's compression and shifted so that part lands at the origin.
	/// E.g. with 800x600 parts, key 'Tree~2~1' is translated by (-1600, -600) before it is drawn
	/// into an 800x600 bitmap.
	/// </summary>
	public virtual BitmapData GetBitmapDataFromStr(string str, LevelLayer layer, bool bClone){
		BitmapData retBmd;
		
		if(str == null) retBmd = null;
		else if(_tabAvailablePNG[str] == null){
			string[] parts = str.Split("~"[0]);
			int id;
			int posX = (int)FlashUtils.myParseFloat(parts[1]);
			int posY = (int)FlashUtils.myParseFloat(parts[2]);
			
			if(FlashUtils.myIsNan(FlashUtils.myParseFloat(parts[0]))){
				
				id = AnimationManager.getfactory().FindIdByString(parts[0]);
				if(id == -1) throw new Error("Can't find the class : " + parts[0] + " Be sure to put it in AnimationFactory");
			}else{
				
				id = (int)FlashUtils.myParseFloat(parts[0]);
			}
			
			int widthPng = 1024;
			int heightPng = 1024;
			float compression = layer.metaLayer.compression;
			
			FlashAnimation fa = AnimationManager.getinstance().CreateAnimation(id); 
			fa.canBeCached = false;
			
			// Requires the context property to have been set, since the game context adjusts the
			// animation for the layer here.
			_context.AlterBackGround(fa, layer);
			
			BitmapData bd = new BitmapData(layer.levelPartWidth, layer.levelPartHeight, layer.metaLayer.isTransparent, 0);
			Matrix m = new Matrix();
			m.scale(compression,compression);
			
			m.translate( -posX * layer.levelPartWidth, -posY * layer.levelPartHeight);
			bd.draw(fa,m, fa.transform.colorTransform);
			AnimationManager.getinstance().Destroy(fa);
			_tabAvailablePNG[str] = bd;
			_tabAvailablePNGByIndex.push(bd);
			retBmd = bd;
		}else{
			retBmd = (bClone) ? _tabAvailablePNG[str] as BitmapData : _tabAvailablePNG[str] as BitmapData;
		}
		return retBmd;
	}

	public virtual Array GetAllPng() {
		return _tabAvailablePNGByIndex;
	}
	
	/// <summary>
	/// Tiles tex over a temporary opaque bitmap of bd's size, going one step past each edge so
	/// partial tiles reach the border. It then draws bd's content on top and copies the result back
	/// into bd, using the temporary bitmap's alpha as mask. E.g. a 64x64 texture on a 200x100 bd
	/// places tiles at x 0, 64, 128, 192 and y 0, 64.
	/// </summary>
	public virtual void FillWithTextureFromBd(BitmapData tex, BitmapData bd){
		int texWidth = (int)tex.width;
		int texHeight = (int)tex.height;
		BitmapData bdTmp = new BitmapData(bd.width, bd.height, false, 0);
		int bdtmpWidth = (int)tex.width;
		int bdtmpHeight = (int)tex.height;
		Rectangle rect = new Rectangle(0, 0, bd.width, bd.height);
		Rectangle rectTmp = new Rectangle(0, 0, bdtmpWidth, bdtmpHeight);
		Point pPointZero = new Point(0,0);
		for(int i = 0; i <= bd.width; i+= texWidth){
			for(int j = 0; j <= bd.height; j+= texHeight){
				
				pPointZero.x = i;
				pPointZero.y = j;

				bdTmp.copyPixels(tex, rectTmp, pPointZero);
			}
		}
		pPointZero.x = 0;
		pPointZero.y = 0;
		
		bdTmp.draw(bd);
		
		bd.copyPixels(bdTmp, rect,pPointZero, bdTmp, pPointZero, true);
	}
	
	/// <summary>
	/// Tiles in the same way as FillWithTextureFromBd, but draws the movie clip itself at each
	/// offset through a matrix and steps by the clip's width and height.
	/// </summary>
	public virtual void FillWithTextureFromMc(MovieClip mc, BitmapData bd){
		int texWidth = (int)mc.width;
		int texHeight = (int)mc.height;
		BitmapData bdTmp = new BitmapData(bd.width, bd.height, false, 0);
		Matrix matr = new Matrix();
		Rectangle rect = new Rectangle(0, 0, bd.width, bd.height);
		Point pPointZero = new Point(0,0);
		
		for(int i = 0; i <= bd.width; i+= texWidth){
			for(int j = 0; j <= bd.height; j+= texHeight){
				matr.tx = i;
				matr.ty = j;
				bdTmp.draw(mc, matr);
			}
		}
		
		bdTmp.draw(bd);
		bd.copyPixels(bdTmp, rect,pPointZero, bdTmp, pPointZero, true);
	}

	//UTIL
	public virtual string GetStrFromBmpData(BitmapData bmp){
		string retStr = null;
		foreach(object key in _tabAvailablePNG.Keys){
			string crntKey = (string)key;
			if(bmp==_tabAvailablePNG[crntKey]){
				retStr = crntKey;
				break;
			}
		}
		
		return retStr;
	}
	
	/// <summary>
	/// Cuts one layer part out of a grid of large images. The part's scaled pixel origin picks the
	/// image by integer division by PngOfMc.MAX_WIDTH and MAX_HEIGHT, and the offset inside it by
	/// remainder. E.g. with a limit of 2048, part (3, 0) of 800-wide parts at compression 1 starts
	/// at x 2400, which is image column 1 at offset 352. The cut goes through AddBitmap, so blank
	/// parts are dropped.
	/// </summary>
	private void CreatePartFromBd(PngOfMc pngs, int x, int y, LevelLayer layer, string visualName, float compression){
		float w = layer.levelPartWidth * compression;
		float h = layer.levelPartHeight * compression;
		BitmapData bd = new BitmapData(w, h, layer.metaLayer.isTransparent, 0);
		int posX = (int)((layer.levelPartWidth * x)*compression);
		int posY = (int)((layer.levelPartHeight * y)*compression);
		BitmapData crntBd = pngs.GetPngAt((int)Math.floor(posX/PngOfMc.MAX_WIDTH), (int)Math.floor(posY/PngOfMc.MAX_HEIGHT));
		
		Rectangle rect = new Rectangle(posX % PngOfMc.MAX_WIDTH, posY  % PngOfMc.MAX_HEIGHT, w, h );
		bd.copyPixels(crntBd, rect, new Point());
		
		AddBitmap(visualName, bd);
	}

    /// <summary>
    /// Disposes every stored bitmap and the blank reference, then replaces the key table and frees
    /// the image groups.
    /// </summary>
    public virtual void Destroy(){
        while(_tabAvailablePNGByIndex.length > 0){
            BitmapData bitmap = _tabAvailablePNGByIndex.shift() as BitmapData;
            bitmap.dispose();
            bitmap = null;
        }
		
		if(_blankBmpCheck != null){
			_blankBmpCheck.dispose();
			_blankBmpCheck = null;
		}

        _tabAvailablePNG = new Hashtable();

        DestroyPngOfMc();
    }
	
	/// <summary>
	/// Destroys each image group and resets the current dynamic list; EndLoad and Destroy both run
	/// it.
	/// </summary>
	private void DestroyPngOfMc(){
		while(_allDynamicPngs.length > 0){
			PngOfMc pngOfMc = _allDynamicPngs.shift() as PngOfMc;
			pngOfMc.Destroy();
			pngOfMc = null;
		}
		_dynamicPng = new Array();
	}
	
	//PROPERTIES -------------------------------------- 
	public virtual Game context { get { return _context; } set { _context = value; } }
}
