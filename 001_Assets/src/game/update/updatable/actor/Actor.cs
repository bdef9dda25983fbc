/*
 * A game actor built from MetaActor data. Init places it at the metadata's position and velocity,
 * creates a vision circle and an empty animation container, and caches collision lines and circles
 * near it from its level layer. Each Update saves the previous position, then runs every
 * asynchronous behavior but only the first synchronous one. AddBehavior registers RemoveBehavior
 * as each behavior's end callback, which takes the behavior out of its growable array. A static
 * pause flag and the per-actor pausable flag together decide IsEnabled, and Destroy releases the
 * vision circle, the animation and all behaviors.
 */
using System;
using UnityEngine;
using System.Diagnostics;
using UnityScript.Lang;

[Serializable]
public class Actor : FactoryObject, IUpdatable, IControllable, IMessageListener
{
	[NonSerialized]
	public static  bool _bPause;
	public float xVisualOffSet;
	public float yVisualOffSet;
	public int camAutoRemoveThreshold = 50;
	private Collision2D _lastCol;
	public  bool bFirstFollow;
	public  float vitesse;
	public  float vitesseAngulaire;
	private  float _px;
	private  float _py;
	private  float _vx;
	private  float _vy;
	private  bool _isOnLine;
	private  Circle _cercleVision;
	protected  float _nMass;
	protected  float _circonference;
	protected  float _rayon;
	protected  float _nBounce;
	/// <summary>
	/// Derived in UpdateGravite as mass * global gravity * 0.5, and recomputed when mass is set and
	/// in OnAdd.
	/// </summary>
	protected  float _nGravite;
	/// <summary>
	/// Reusable buffers: UpdateMyCollision passes them to the layer's range queries and stores what
	/// comes back.
	/// </summary>
	protected  LineArray _tabLinesCol = new LineArray();
	protected  CircleArray _tabPointCol = new CircleArray();
	/// <summary>
	/// The vision circle gets half of this as its radius (350 for 700), while the layer range
	/// queries use the full value.
	/// </summary>
	private  int _rayonVision = 700;
	private  LevelLayer _layer;
	private  Game _context;
	private  bool _pausable;
	private  string _tag = NONE_TAG;

	/// <summary>
	/// Each array is created with 5 slots and grows by 5; the Index fields count the filled slots,
	/// which stay packed from slot 0.
	/// </summary>
	protected  Behavior[] _tabBehaviorsAsync;
	protected  Behavior[] _tabBehaviorsSync;
	protected  int _tabBehaviorsAsyncIndex;
	protected  int _tabBehaviorsSyncIndex;
	protected  bool _isEnable = true;
	private  DisplayObjectContainer _oldParent;
	private  bool _cameraCanControlMe = true;
	public  bool camHideMe;
	/// <summary>
	/// Returned by GetPosition3D and refreshed on each call, so callers share this one vector.
	/// </summary>
	private  Vector3D _v3d = new Vector3D(0, 0, 0);
	private  FlashAnimation _animationContainer;
	private  float _oldPX;
	private  float _oldPY;
	private  Point _pos = new Point();
	private  bool _isOnFloor;
	
	[NonSerialized]
	public static  string NONE_TAG = "NONE";

	public Actor()
	{
        this.xVisualOffSet = (float) (0);
        this.yVisualOffSet = (float) (0);
        this.vitesse = (float) (0);
        this.vitesseAngulaire = (float) (0);
        this.lastCol = null;
        this._nMass = (float) (2);
        this._nGravite = (float) (0);
        this._nBounce = (float) (1);
        this._rayon = (float) (20);
        // With the default radius of 20, this is about 125.66.
        this._circonference = (float) System.Math.PI * 2 * this._rayon;
        this._isEnable = true;
        // Gravity depends on _nMass, so this has to run after mass is set: with mass 2 and global
        // gravity g, the result is 2 * g * 0.5 = g.
        this.UpdateGravite(Moteur.GetGravite());
        this._isOnFloor = false;
	}

	public virtual float mass
	{
		
		get
		{
			return this._nMass;
		}
		
		set
		{
			this._nMass = value;
			this.UpdateGravite(Moteur.GetGravite());
		}
	}

    public virtual float circonference
	{
		
		get
		{
			return this._circonference;
		}
	}

    public virtual float rayon
	{
		
		get
		{
			return this._rayon;
		}
	}

    public virtual float nBounce
	{
		
		get
		{
			return this._nBounce;
		}
	}

    public virtual float grav
	{
		
		get
		{
			return this._nGravite;
		}
	}

	public override void  Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		this._context = context;
		MetaActor metaActor = (metaObject as MetaActor);
		// The layer is taken from the metadata layer's factory object, so that layer must already
		// be created when Init runs.
		_layer = ((metaActor.metaLayer).factoryObject as LevelLayer);
		px = metaActor.x;
		py = metaActor.y;
        vx = metaActor.vx;
        vy = metaActor.vy;
		_cercleVision = PhysicManager.getinstance().CreateCircle(px, py, _rayonVision * 0.5f);
		_animationContainer = AnimationManager.getinstance().CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
		_animationContainer.scaleX = metaActor.scaleX;
		_animationContainer.scaleY = metaActor.scaleY;
		_animationContainer.rotation = metaActor.rotation;
		_animationContainer.visible = true;
		cameraCanControlMe = true;
		_pausable = true;
		oldParent = null;
		// Needs _layer and the position set first, because it queries the layer around px, py.
		UpdateMyCollision();
		xVisualOffSet = 0;
		yVisualOffSet = 0;
		camHideMe = false;
	}

	public  static  void  Pause(bool bPause)
	{
		_bPause = bPause;
	}

	public  static  bool IsPaused()
	{
		return _bPause;
	}

	public virtual void  DrawOnBackground()
	{
		Point p = new Point();
		// Finds the level part that contains the actor and draws into the 3x3 block of parts
		// around it, so a sprite that crosses a part edge also appears on the neighbouring parts;
		// parts with no bitmap are skipped.
		int i = (int) Mathf.Floor(px / layer.levelPartWidth);
		int j = (int) Mathf.Floor(py / layer.levelPartHeight);
		for (int curI = i - 1; curI < i + 2; curI++)
		{
			for (int curJ = j - 1; curJ < j + 2; curJ++)
			{
				BitmapData bmpData = LevelBmpBank.getinstance().GetBitmapDataFromStr(layer.GetLevelPart(curI, curJ), layer);
				if (bmpData == null)
				{
					continue;
				}
				// Position relative to the part's origin: with a part width of 512, px 600 and
				// curI 1, the result is 88.
				p.x = px - curI * layer.levelPartWidth;
				p.y = py - curJ * layer.levelPartHeight;
				Matrix mat = new Matrix();
				// Scale, then rotation (degrees turned into radians), then translation, all in the
				// layer's compressed pixel space.
				mat.scale(_animationContainer.scaleX * layer.compression, _animationContainer.scaleY * layer.compression);
				mat.rotate((_animationContainer.rotation / 180) * (Mathf.PI));
				mat.translate(p.x * layer.compression, p.y * layer.compression);
				bmpData.draw(_animationContainer, mat, _animationContainer.transform.colorTransform);
			}
		}
	}

	public virtual void  SetRayon(float n)
	{
		_rayon = n;
		_circonference = (float) System.Math.PI * 2 * _rayon;
	}

	/// <summary>
	/// Indices of the level part holding the actor; flooring makes negative positions go to
	/// negative indices, so px -10 with width 512 gives -1.
	/// </summary>
	public virtual Point GetMatrixPos()
	{
		Point p = new Point();
		p.x = (Mathf.Floor(px / layer.levelPartWidth));
		p.y = (Mathf.Floor(py / layer.levelPartHeight));
		return p;
	}

    public virtual float GetDistanceCarre(Actor obj)
	{
		return (obj.px - this.px) * (obj.px - this.px) + (obj.py - this.py) * (obj.py - this.py);
	}

	public virtual void  UpdateGravite(float nGravite)
	{
		_nGravite = _nMass * nGravite * 0.5f;
	}

    public virtual void Update(Game context)
    {

        this._oldPX = px;
        this._oldPY = py;
        
        Behavior loc_asyncBehavior = null;
		// If Control ended the behavior and it removed itself, the later entries have shifted down
		// one slot and the count has dropped, so the index steps back to run the behavior that now
		// sits in this slot.
		for (int iAsync = 0; iAsync < _tabBehaviorsAsyncIndex; iAsync++)
        {
            loc_asyncBehavior = _tabBehaviorsAsync[iAsync];
            loc_asyncBehavior.Control(context, this);
            if (_tabBehaviorsAsync[iAsync] != loc_asyncBehavior) iAsync--;
        }
		// Only the head of the synchronous list runs; the others wait until the ones ahead of them
		// are removed.
		if (_tabBehaviorsSyncIndex > 0)
		{
			Behavior loc_syncBehavior = _tabBehaviorsSync[0];
			loc_syncBehavior.Control(context, this);
		}
	}
	
	public virtual void Draw()
	{
	}
	
	public virtual void UpdateMyCollision()
	{
		// The cached arrays are handed in and replaced by whatever the layer returns.
		_tabLinesCol = layer.GetLinesInRange(_tabLinesCol, px, py, _rayonVision);
		_tabPointCol = layer.GetPointsInRange(_tabPointCol, px, py, _rayonVision);
	}
	
	public virtual LineArray GetLineInView()
	{
		return _tabLinesCol;
	}
	
	public virtual CircleArray GetPointInView()
	{
		return _tabPointCol;
	}
	
	public override void  Destroy()
	{
		// _context is cleared only at the end, because RemoveAllBehavior still needs it to destroy
		// behaviors.
		base.Destroy();
		// Black tint sets alpha to 0, which clears the colour overlay before the container is
		// released.
		SetTint(0, 0, 0);
		_animationContainer.RemoveAllChild();
        PhysicManager.getinstance().DestroyPhysicObject(_cercleVision);
		AnimationManager.getinstance().Destroy(_animationContainer);
		RemoveAllBehavior(_context);
		_cercleVision = null;
		// Goes through the lastCol setter, so a previous circle collision's line is destroyed.
		lastCol = null;
		_context = null;
	}
	
	public virtual void OnMessage(string s)
	{
		string[] split = s.Split(',');
		if (split[0] == BehaviorManager.ID_CREATE_BEHAVIOR)
		{
		}
	}
	
	/// <summary>
	/// Turns 0-255 channels into 0-1; pure black means no tint (alpha 0) and any other colour gets
	/// alpha 1, so (255,128,0) becomes about (1, 0.502, 0, 1).
	/// </summary>
	public virtual void SetTint(int r, int g, int b)
	{
		var col = _animationContainer.transform.colorTransform;
		col.color.r = r / 255f;
		col.color.g = g / 255f;
		col.color.b = b / 255f;
		if (r == 0 && g == 0 && b == 0)
			col.color.a = 0;
		else
			col.color.a = 1;
		_animationContainer.transform.colorTransform = col;
	}
	
	/// <summary>
	/// Fades from (0,0,0,1) to the given colour, using the same order of parameters as
	/// FadeTintFromTo: start rgba, end rgba, speed.
	/// </summary>
	public virtual void FadeTintTo(Game context, int r, int g, int b, float a, float vitesse, bool sync)
	{
		var loc_params = new UnityScript.Lang.Array();
		loc_params.push(0);
		loc_params.push(0);
		loc_params.push(0);
		loc_params.push(1);
		loc_params.push(r);
		loc_params.push(g);
		loc_params.push(b);
		loc_params.push(a);
		loc_params.push(vitesse);
		AddBehavior(context, (context.behaviorManager.factory as BehaviorFactory).ID_FADE_COLOR, loc_params, sync);
	}
	
	/// <summary>
	/// Same as the full overload, with the fade added as an asynchronous behavior.
	/// </summary>
	public virtual void  FadeTintFromTo(Game context, int r1, int g1, int b1, float a1, int r2, int g2, int b2, float a2, float vitesse)
	{
		FadeTintFromTo(context, r1, g1, b1, a1, r2, g2, b2, a2, vitesse, false);
	}
	
	public virtual void FadeTintFromTo(Game context, int r1, int g1, int b1, float a1, int r2, int g2, int b2, float a2, float vitesse, bool sync)
    {
        var loc_params = new UnityScript.Lang.Array();
		loc_params.push(r1);
		loc_params.push(g1);
		loc_params.push(b1);
		loc_params.push(a1);
		loc_params.push(r2);
		loc_params.push(g2);
		loc_params.push(b2);
		loc_params.push(a2);
		loc_params.push(vitesse);
		AddBehavior(context, (context.behaviorManager.factory as BehaviorFactory).ID_FADE_COLOR, loc_params, sync);
	}
	
	public virtual Behavior AddBehavior(Game context, int idBehav, UnityScript.Lang.Array @params, bool bSync)
	{
		MetaBehavior meta = MetaManager.getinstance().CreateMetaBehavior(idBehav, @params);
		return AddBehaviorFromMeta(context, meta, bSync);
	}

    public virtual Behavior AddBehaviorFromMeta(Game context, MetaBehavior metaBehavior, bool bSync)
	{
		Behavior behav = context.behaviorManager.CreateBehavior(metaBehavior);
        // Binds RemoveBehavior to this actor with the new behavior as its argument, so a finishing
        // behavior takes itself out of the arrays.
        behav.endCallback = new Callback(new Action<Behavior>(RemoveBehavior), this, new UnityScript.Lang.Array() { behav });
		if (bSync)
		{
            Behavior[] loc_tabBehaviorsSync = null;
			if (_tabBehaviorsSync == null)
                _tabBehaviorsSync = new Behavior[5];
			_tabBehaviorsSync[_tabBehaviorsSyncIndex] = behav;
			_tabBehaviorsSyncIndex++;
			// Grows as soon as the last slot is filled, so a free slot is always ready for the
			// next add: after the 5th add the length becomes 10.
			if (_tabBehaviorsSyncIndex >= _tabBehaviorsSync.Length)
			{
                int i = 0;
				loc_tabBehaviorsSync = new Behavior[_tabBehaviorsSync.Length + 5];
					for (; i < _tabBehaviorsSync.Length; i++)
						loc_tabBehaviorsSync[i] = _tabBehaviorsSync[i];
				_tabBehaviorsSync = loc_tabBehaviorsSync;
			}
		}
		else
		{
            Behavior[] loc_tabBehaviorsAsync = null;
            if (_tabBehaviorsAsync == null)
                _tabBehaviorsAsync = new Behavior[5];
			_tabBehaviorsAsync[_tabBehaviorsAsyncIndex] = behav;
			_tabBehaviorsAsyncIndex++;
			if (_tabBehaviorsAsyncIndex >= _tabBehaviorsAsync.Length)
			{
                int i = 0;
				loc_tabBehaviorsAsync = new Behavior[_tabBehaviorsAsync.Length + 5];
					for (; i < _tabBehaviorsAsync.Length; i++)
						loc_tabBehaviorsAsync[i] = _tabBehaviorsAsync[i];
				_tabBehaviorsAsync = loc_tabBehaviorsAsync;
			}
		}
		return behav;
	}

    public virtual void RemoveBehavior(Behavior b)
    {
        // Searches the synchronous array first and the asynchronous one only if nothing was found
        // there. From the match onward, each slot takes the value of its right neighbour and the
        // final slot is cleared: removing B from [A,B,C,null,null] gives [A,C,null,null,null].
        // Only the first match is removed, and a warning is logged if there is none.
        bool bFound = false;
		int i = 0;
		if (_tabBehaviorsSync != null)
		{
				for (; i < _tabBehaviorsSync.Length - 1; i++)
				{
					if (!bFound && _tabBehaviorsSync[i] == b)
						bFound = true;
					if (bFound)
						_tabBehaviorsSync[i] = _tabBehaviorsSync[i + 1];
				}
		}
		if (bFound)
		{
			_tabBehaviorsSync[i] = null;
			_tabBehaviorsSyncIndex--;
		}
		else if (_tabBehaviorsAsync != null)
		{
				i = 0;
				for (; i < _tabBehaviorsAsync.Length - 1; i++)
				{
					if (!bFound && _tabBehaviorsAsync[i] == b)
						bFound = true;
					if (bFound)
						_tabBehaviorsAsync[i] = _tabBehaviorsAsync[i + 1];
				}
			if (bFound)
			{
				_tabBehaviorsAsync[i] = null;
				_tabBehaviorsAsyncIndex--;
			}
		}
		if (!bFound)
			UnityEngine.Debug.Log ("WARNING :: Actor :: RemoveBehavior :: Behavior not found");
    }
	
	/// <summary>
	/// Keeps taking the head until both counts reach zero, removing each behavior from the arrays
	/// before the manager destroys it.
	/// </summary>
	public virtual void RemoveAllBehavior(Game context)
	{
		Behavior b = null;
		while (_tabBehaviorsSyncIndex > 0)
		{
			b = _tabBehaviorsSync[0];
			RemoveBehavior(b);
			context.behaviorManager.DestroyBehavior(b);
		}
		while (_tabBehaviorsAsyncIndex > 0)
		{
			b = _tabBehaviorsAsync[0];
			RemoveBehavior(b);
			context.behaviorManager.DestroyBehavior(b);
		}
	}
	
	public virtual Behavior[] GetBehaviorsSync()
	{
		return _tabBehaviorsSync;
	}
	
	public virtual Behavior[] GetBehaviorsAsync()
	{
		return _tabBehaviorsAsync;
    }
	
	/// <summary>
	/// Recomputes gravity from the current global value each time the actor is added.
	/// </summary>
	public virtual void OnAdd(Game context)
    {
        this.UpdateGravite(Moteur.GetGravite());
	}
	
	public virtual void OnRemove(Game context)
    {
	}
	
	public virtual void SetEnable(bool b)
	{
		_isEnable = b;
	}
	
	/// <summary>
	/// True when the actor is enabled and either the game is not paused or this actor is not
	/// pausable; for example, a paused game with pausable false still returns true.
	/// </summary>
	public virtual bool IsEnabled()
	{
		bool loc_bEnable = _isEnable;
		if (loc_bEnable)
		{
			loc_bEnable = !_bPause;
			if (!loc_bEnable)
				loc_bEnable = !_pausable;
		}
		return loc_bEnable;
	}
	
	public virtual Vector3D GetPosition3D()
	{
		// Only x and y are written; z keeps whatever value it had.
		_v3d.x = px;
		_v3d.y = py;
		return _v3d;
	}
	
	public virtual void SetPosition3D(Vector3D p)
	{
		px = p.x;
		py = p.y;
	}
	
	public virtual void OnCameraAutoAdd()
	{
	}
	
	public virtual void OnCameraAutoRemove()
	{
	}
	
	public virtual DisplayObjectContainer oldParent
	{
		
		get
		{
			return _oldParent;
		}
		
		set
		{
			_oldParent = value;
		}
	}
	
	public virtual bool cameraCanControlMe
	{
		
		get
		{
			return _cameraCanControlMe;
		}
		
		set
		{
			_cameraCanControlMe = value;
		}
	}
	
	public virtual Circle cercleVision
	{
		
		get
		{
			return _cercleVision;
		}
	}
	
	public virtual bool isOnLine
	{
		
		get
		{
			return _isOnLine;
		}
		
		set
		{
			_isOnLine = value;
		}
	}
	
	public virtual LevelLayer layer
	{
		
		get
		{
			return _layer;
		}
		
		set
		{
			_layer = value;
		}
	}
	public virtual string gettag() {
		// Reads the tag from the MetaActor metadata.
		return ((metaInfo as MetaActor).tag);
	}
	public virtual Collision2D lastCol
	{
		
		get
		{
			return _lastCol;
		}
		
		set
		{
			// When a circle collision is replaced by a different value, its line is destroyed
			// through PhysicManager; line-only collisions keep their line.
			if (_lastCol != null && _lastCol.IsWithCircle() && value != _lastCol)
				PhysicManager.getinstance().DestroyPhysicObject(_lastCol.line);
			_lastCol = value;
		}
	}
	
	public virtual FlashAnimation animationContainer
	{
		
		get
		{
			return _animationContainer;
		}
	}
	
	/// <summary>
	/// The actor itself is the point to follow.
	/// </summary>
	public virtual Actor GetFollowPoint()
	{
		return this;
	}
	
	public virtual Game context
	{
		
		get
		{
			return _context;
		}
	}
	
	public virtual float oldPX
	{
		
		get
		{
			return _oldPX;
		}
	}
	
	public virtual float oldPY
	{
		
		get
		{
			return _oldPY;
		}
	}
	
	public virtual bool pausable
	{
		
		get
		{
			return _pausable;
		}
		
		set
		{
			_pausable = value;
		}
	}
	
	public virtual int rayonVision
	{
		
		get
		{
			return _rayonVision;
		}
		
		set
		{
			_rayonVision = value;
			// Only updates the circle when the circle and its metadata exist, so before Init the
			// value is just stored; the collision caches keep their old range until
			// UpdateMyCollision runs.
			if (_cercleVision != null && _cercleVision.metaCircle != null)
				_cercleVision.rayon = _rayonVision * 0.5f;
		}
	}
	
	/// <summary>
	/// Refreshed from px, py on each read and returned as the same shared instance.
	/// </summary>
	public virtual Point pos
	{
		
		get
		{
			_pos.x = px;
			_pos.y = py;
			return _pos;
		}
	}
	
	public virtual bool isOnFloor
	{
		
		get
		{
			return _isOnFloor;
		}
		
		set
		{
			_isOnFloor = value;
		}
	}
	
	/// <summary>
	/// Plain storage: setting the position does not move cercleVision or refresh the collision
	/// caches.
	/// </summary>
	public virtual float px
	{
		
		get
		{
			return _px;
		}
		
		set
		{
			_px = value;
		}
	}
	
	public virtual float py
	{
		
		get
		{
			return _py;
		}
		
		set
		{
			_py = value;
		}
	}
	
	public virtual float vx
	{
		
		get
		{
			return _vx;
		}
		
		set
		{
			_vx = value;
		}
	}
	
	public virtual float vy
	{
		
		get
		{
			return _vy;
		}
		
		set
		{
			_vy = value;
		}
	}
}
