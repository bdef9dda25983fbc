/*
 * Keeps a camera position x, y plus a depth z and turns them into screen placement: z sets a zoom
 * applied to every level layer container, and x, y set where each registered actor's animation is
 * drawn. Position changes funnel into MoveOf, which scales deltas by ease and game speed,
 * refreshes zoom when depth changes, clamps to the level bounds and passes the result to the level
 * manager. Each Update applies shake, eases toward a followed actor unless in manual mode, then
 * repositions the registered actors. Text messages can start or stop shake and change zoom or
 * easing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameCamera : IUpdatable, IControllable, IMessageListener
{
	private float _widthView;
	private float _heightView;
	/// <summary>
	/// Actors whose animation containers this camera places each Update. Only the first
	/// _tabActeurIndex slots are used, and it grows by 10 when full.
	/// </summary>
	private Actor[] _tabActeur;
	private int _tabActeurIndex;
	private float m_minBackView = 0.25f;
	private float m_maxBackView = 0.1f;
	private float m_minFrontView = 2;
	private float m_maxFrontView = 2.5f;
	private Game _context;
	private float x;
	private float y;
	/// <summary>
	/// Depth. Zoom is Z_POSITION_START / z, so the starting value gives zoom 1.
	/// </summary>
	private float z = Z_POSITION_START;
	private string _tag = "NONE";
	private bool _isEnable;
	private bool _isManual;
	private Rectangle _bounds = new Rectangle();
	private bool _bMustRespectBounds = true;
	private float _nShake;
	private float _minShake;
	/// <summary>
	/// Distance added to the followed actor's layer z to get the camera's target depth.
	/// </summary>
	private float _nZoom = 1000;
	private float _nEaseX = DEFAULT_EASE_X;
	private float _nEaseY = DEFAULT_EASE_Y;
	private float _nEaseZ = DEFAULT_EASE_Z;
	/// <summary>
	/// Last shake offsets applied. The next shake step or a stop moves by the difference, which
	/// returns the camera to its unshaken position.
	/// </summary>
	private int _oldShakeX;
	private int _oldShakeY;
	private Actor _dynamicFollow;
	private bool _zoomUpdatedOnce;
	private float _worldUnitFactor = 1;

	/// <summary>
	/// Starts centred on the view, with 1024 by 1024 bounds until SetBounds replaces them.
	/// </summary>
	public GameCamera(Game context, float w, float h)
	{
		_widthView = w / _worldUnitFactor;
		_heightView = h / _worldUnitFactor;
		x = _widthView * .5f;
		y = _heightView * .5f;
		_isEnable = true;
		_tabActeur = new Actor[50];
		_tabActeurIndex = 0;
		Rectangle r = new Rectangle();
		r.x = 0;
		r.y = 0;
		r.width = 1024;
		r.height = 1024;
		SetBoundsWithRectangle(r);
		_zoomUpdatedOnce = false;
		_context = context;
	}

	public virtual float widthView
	{
		get { return _widthView; }
		set { _widthView = value; }
	}

	public virtual float heightView
	{
		get { return _heightView; }
		set { _heightView = value; }
	}

	public virtual string gettag()
	{
		return _tag;
	}

	public virtual object tag
	{
		set { _tag = (string)value; }
	}

	public virtual bool isManual
	{
		get { return _isManual; }
		set { _isManual = value; }
	}

	public virtual bool isShaking
	{
		get { return _nShake > 0; }
	}

	public virtual float worldUnitFactor
	{
		get { return _worldUnitFactor; }
	}

	[NonSerialized]
	public static string CAMERA_TAG = "GAME_CAMERA";
	[NonSerialized]
	private static string MSG_SHAKE = "SHAKE";
	[NonSerialized]
	private static string MSG_STOP_SHAKE = "STOP_SHAKE";
	[NonSerialized]
	private static string MSG_ZOOM_TO = "ZOOM_TO";
	[NonSerialized]
	private static string MSG_CHANGE_EASE = "CHANGE_EASE";

	[NonSerialized]
	public static float Z_POSITION_START = 1000.0f;
	[NonSerialized]
	public static float DEFAULT_EASE = 0.2f;
	[NonSerialized]
	public static float DEFAULT_EASE_X = 0.2f;
	[NonSerialized]
	public static float DEFAULT_EASE_Y = 0.5f;
	[NonSerialized]
	public static float DEFAULT_EASE_Z = 0.2f;

	public virtual void AddActeur(Actor obj)
	{
		_tabActeur[_tabActeurIndex] = obj;
		_tabActeurIndex++;
		if (_tabActeurIndex >= _tabActeur.Length)
		{
			Actor[] tabTmp = new Actor[_tabActeur.Length + 10];
			for (int i = 0; i < _tabActeur.Length; i++)
			{
				tabTmp[i] = _tabActeur[i];
			}
			_tabActeur = tabTmp;
		}
	}

	/// <summary>
	/// Finds the first match and shifts every later entry down by one, then nulls the last slot. An
	/// actor not in the list changes nothing.
	/// </summary>
	public virtual void RemoveActeur(Actor obj)
	{
		bool found = false;

		int i = 0;
		for (; i < _tabActeur.Length - 1; i++)
		{
			if (!found && _tabActeur[i] == obj)
			{
				found = true;
			}
			if (found)
			{
				_tabActeur[i] = _tabActeur[i + 1];
			}
		}

		if (found)
		{
			_tabActeur[i] = null;
			_tabActeurIndex--;
		}
	}

	public virtual int GetNbActeurs()
	{
		return _tabActeurIndex;
	}

	public virtual void ReInit()
	{
	}

	/// <summary>
	/// Clears actors, follow target, manual mode and the shake floor, and recentres x and y. z,
	/// bounds, ease and _nZoom keep their values.
	/// </summary>
	public virtual void Destroy()
	{
		for (int i = 0; i < _tabActeur.Length; i++)
		{
			_tabActeur[i] = null;
		}
		_tabActeurIndex = 0;
		_minShake = 0;
		_dynamicFollow = null;
		isManual = false;
		_zoomUpdatedOnce = false;
		x = _widthView * .5f;
		y = _heightView * .5f;
	}

	/// <summary>
	/// Converts edges to a rectangle. For example, left 0, right 2000, up 0 and down 600 give x 0,
	/// y 0, width 2000 and height 600.
	/// </summary>
	public virtual void SetBounds(float xLeft, float xRight, float yUp, float yDown)
	{
		_bounds.x			= xLeft;
		_bounds.y			= yUp;
		_bounds.width		= xRight    - _bounds.x;
		_bounds.height		= yDown     - _bounds.y;
	}

	public virtual void SetBoundsWithRectangle(Rectangle rec)
	{
		_bounds.x = rec.x;
		_bounds.y = rec.y;
		_bounds.width = rec.width;
		_bounds.height = rec.height;
	}

	public virtual Rectangle GetBounds()
	{
		return _bounds;
	}

	/// <summary>
	/// Places the animation relative to the view. With view width 800 and camera x 600, an actor at
	/// px 600 with no visual offset lands at screen x 400, the centre.
	/// </summary>
	public virtual void SetOffset(Actor obj)
	{
		MovieClip animMC = obj.animationContainer;
		float uf = _worldUnitFactor;
		animMC.x = (obj.px + obj.xVisualOffSet - x + _widthView * .5f) * uf;
		animMC.y = (obj.py + obj.yVisualOffSet - y + _heightView * .5f) * uf;
		obj.Draw();
	}

	/// <summary>
	/// Scales distances from the view centre by 1 / zoom, divides by the unit factor over pct of
	/// view, then subtracts the layer offset.
	/// </summary>
	public virtual Point ConvertPointToMoteur(Point p, LevelLayer oLayer)
	{
		float uf = _worldUnitFactor / oLayer.GetPctOfView();
		p.x = (_widthView * .5f + (p.x - _widthView * .5f) / oLayer.GetZoom()) / uf;
		p.y = (_heightView * .5f + (p.y - _heightView * .5f) / oLayer.GetZoom()) / uf;
		p.x = p.x - GetOffsetX(oLayer);
		p.y = p.y - GetOffsetY(oLayer);
		return p;
	}

	public virtual Point ConvertPointToScreen(Point p, LevelLayer oLayer)
	{
		p.x = p.x + GetOffsetX(oLayer);
		p.y = p.y + GetOffsetY(oLayer);
		p.x = _widthView * .5f + (p.x - _widthView * .5f) / oLayer.GetZoom();
		p.y = _heightView * .5f + (p.y - _heightView * .5f) / oLayer.GetZoom();
		return p;
	}

	/// <summary>
	/// Shift that puts the camera at the view centre for this layer. With x 600, pct of view 1 and
	/// view width 800 it is -200.
	/// </summary>
	public virtual float GetOffsetX(LevelLayer layer)
	{
		return -(x / layer.GetPctOfView() - _widthView * .5f);
	}

	public virtual float GetOffsetY(LevelLayer layer)
	{
		return -(y / layer.GetPctOfView() - _heightView * .5f);
	}

	/// <summary>
	/// Example: layer z 500 gives 1.5, and layer z 0 gives 1.
	/// </summary>
	public virtual float GetParallaxMovePct(LevelLayer layer)
	{
		return (Z_POSITION_START + layer.GetZ()) / Z_POSITION_START;
	}

	/// <summary>
	/// Each layer container is scaled by the zoom and shifted so the view centre stays fixed. With
	/// view width 800 and zoom 0.5, the container x becomes 200.
	/// </summary>
	private void UpdateZoom(Game context)
	{
		LevelLayer layer = null;
		MovieClip mc = null;
		LevelLayer[] layers = context.levelManager.GetAllLayers();
		float zoom = Z_POSITION_START / z;
		for (int i = 0; i < layers.Length; i++)
		{
			layer = layers[i];
			mc = layer.GetContainer();
			mc.scaleX 	= zoom;
			mc.scaleY 	= zoom;
			mc.x 		= (_widthView * .5f - _widthView * .5f * zoom) * _worldUnitFactor;
			mc.y 		= (_heightView * .5f - _heightView * .5f * zoom) * _worldUnitFactor;
			layer.SetZoom(zoom);
		}
	}

	public virtual void ZoomOn(Game context, Actor mcZoomOn, float n)
	{
		LevelLayer layer = mcZoomOn.layer;
		float newX = mcZoomOn.px + GetOffsetX(layer) - _widthView * .5f;
		float newY = mcZoomOn.py + GetOffsetY(layer) - _heightView * .5f;
		MoveOf(context, newX, newY, n, 1, 1, 1);
	}

	public virtual void MoveOf(Game context, float newX, float newY, float newZ, float nEaseX, float nEaseY, float nEaseZ)
	{
		MoveOf(context, newX, newY, newZ, nEaseX, nEaseY, nEaseZ, false);
	}

	/// <summary>
	/// Deltas with ease 1 are applied whole; any other ease multiplies the delta by ease and game
	/// speed, so easing 100 pixels at 0.2 with speed 1 moves 20 this call. Zoom is recomputed only
	/// when depth changed or on the first call. bForce skips bound clamping.
	/// </summary>
	public virtual void MoveOf(Game context, float newX, float newY, float newZ, float nEaseX, float nEaseY, float nEaseZ, bool bForce)
	{
		if (nEaseX != 1)
		{
			newX *= nEaseX * context.speedManager.GetSpeed();
		}
		if (nEaseY != 1)
		{
			newY *= nEaseY * context.speedManager.GetSpeed();
		}
		if (nEaseZ != 1)
		{
			newZ *= nEaseZ * context.speedManager.GetSpeed();
		}

		x += newX;
		y += newY;
		z += newZ;
		if (z != 0)
		{
			if (newZ != 0 || !_zoomUpdatedOnce)
			{
				_zoomUpdatedOnce = true;
				UpdateZoom(context);
			}
		}
		// Keeps half the zoomed view inside the bounds. With bounds 0 to 1024, view width 800 and
		// zoom 1, x is clamped to 400..624. If the bounds are narrower than the view, the min
		// applied last wins and x sits at the right limit.
		if (_bMustRespectBounds && !bForce && _bounds != null && context.actionLayer != null)
		{
			float left = _bounds.left + _widthView / context.actionLayer.GetZoom() * .5f;
			float right = _bounds.right - _widthView / context.actionLayer.GetZoom() * .5f;
			float top = _bounds.top + _heightView / context.actionLayer.GetZoom() * .5f;
			float down = _bounds.bottom - _heightView / context.actionLayer.GetZoom() * .5f;
			x = Math.max(left, x);
			x = Math.min(right, x);
			y = Math.max(top, y);
			y = Math.min(down, y);
		}
		if (context.levelManager != null)
		{
			context.levelManager.Move(x, y, this);
		}
	}

	public virtual void ShakeCamera()
	{
		ShakeCamera(50, 0f);
	}

	public virtual void ShakeCamera(int nForce)
	{
		ShakeCamera(nForce, 0f);
	}

	public virtual void ShakeCamera(int nForce, float nMinForce)
	{
		// A new shake replaces the current strength, but the floor only rises: the larger of the
		// old and new minimum is kept until StopShakeConstantCamera.
		_nShake = nForce;
		_minShake = Math.max(nMinForce, _minShake);
	}

	public virtual void SetIfMustRespectBounds(bool b)
	{
		_bMustRespectBounds = b;
	}

	public virtual void Goto(Game context, float newX, float newY, float newZ)
	{
		MoveOf(context, newX - x, newY - y, newZ - z, 1, 1, 1);
	}

	/// <summary>
	/// An ease of -1 means use the stored ease from SetEase.
	/// </summary>
	public virtual void GotoSmooth(Game context, float newX, float newY, float newZ, float nEaseX, float nEaseY, float nEaseZ)
	{
		if (nEaseX == -1)
		{
			nEaseX = _nEaseX;
		}
		if (nEaseY == -1)
		{
			nEaseY = _nEaseY;
		}
		if (nEaseZ == -1)
		{
			nEaseZ = _nEaseZ;
		}
		MoveOf(context, newX - x, newY - y, newZ - z, nEaseX, nEaseY, nEaseZ);
	}

	private void UpdateActeurs()
	{
		for (int i = 0; i < _tabActeurIndex; i++)
		{
			SetOffset(_tabActeur[i]);
		}
	}

	public virtual void Update(Game context)
	{
		// The new random offset in [0, strength) replaces the previous one by moving only the
		// difference. Strength then drops by 3 per frame but not below the floor, so a floor above
		// 1 keeps shaking until stopped.
		if (_nShake > 1)
		{
			int rx = (int)(Math.random() * _nShake);
			int ry = (int)(Math.random() * _nShake);
			MoveOf(context, rx - _oldShakeX, ry - _oldShakeY, 0, 1, 1, 1);
			_oldShakeX = rx;
			_oldShakeY = ry;
			_nShake -= 3;
			_nShake = Math.max(_minShake, _nShake);
		}
		else if (_nShake != 0)
		{
			_nShake = 0;
			MoveOf(context, -_oldShakeX, -_oldShakeY, 0, 1, 1, 1);
			_oldShakeX = 0;
			_oldShakeY = 0;
		}

		// Following is suspended while manual. The target depth is the followed actor's layer z
		// plus _nZoom.
		if (!isManual && _dynamicFollow != null)
		{
			GotoSmooth(context, _dynamicFollow.px, _dynamicFollow.py, _dynamicFollow.layer.GetZ() + _nZoom, _nEaseX, _nEaseY, _nEaseZ);
		}
		UpdateActeurs();
	}

	public virtual bool IsPointInFieldOfView(Point p, LevelLayer layer)
	{
		return IsPointInFieldOfView(p, layer, 0, 0);
	}

	/// <summary>
	/// Strict test of the point against a box the size of the layer's visible area, centred on the
	/// camera and widened on each side by the offsets.
	/// </summary>
	public virtual bool IsPointInFieldOfView(Point p, LevelLayer layer, float offsetWidth, float offsetHeight)
	{
		Rectangle r = layer.boundsVisibleInCam;
		float camW = r.width;
		float camH = r.height;
		bool value = p.x > x - camW * .5f - offsetWidth;
		if (value)
		{
			value = p.x < x + camW * .5f + offsetWidth;
		}
		if (value)
		{
			value = p.y > y - camH * .5f - offsetHeight;
		}
		if (value)
		{
			value = p.y < y + camH * .5f + offsetHeight;
		}
		return value;
	}

	public virtual bool IsCoordInFieldOfView(float x, float y, LevelLayer layer, float offsetWidth, float offsetHeight)
	{
		Rectangle r = layer.boundsVisibleInCam;
		float camW = r.width;
		float camH = r.height;
		bool value = x > this.x - camW * .5f - offsetWidth;
		if (value)
		{
			value = x < this.x + camW * .5f + offsetWidth;
		}
		if (value)
		{
			value = y > this.y - camH * .5f - offsetHeight;
		}
		if (value)
		{
			value = y < this.y + camH * .5f + offsetHeight;
		}
		return value;
	}

	public virtual bool IsInFieldOfView(Actor obj)
	{
		return IsInFieldOfView(obj, 0);
	}

	/// <summary>
	/// The animation's width and height are added to the margins, so an actor partly off screen
	/// still counts as visible.
	/// </summary>
	public virtual bool IsInFieldOfView(Actor obj, float offset)
	{
		return IsCoordInFieldOfView(obj.px, obj.py, obj.layer, offset + obj.animationContainer.width, offset + obj.animationContainer.height);
	}

	/// <summary>
	/// Tests against the level bounds, not the view, widened by offset on every side.
	/// </summary>
	public virtual bool IsInCamBounds(Actor obj, float offset)
	{
		bool value = obj.px > _bounds.left - offset;
		if (value)
		{
			value = obj.px < _bounds.right + offset;
		}
		if (value)
		{
			value = obj.py > _bounds.top - offset;
		}
		if (value)
		{
			value = obj.py < _bounds.bottom + offset;
		}

		return value;
	}

	public virtual float GetWidthView(LevelLayer olevelLayer)
	{
		// The unit factor cancels out, leaving view width times pct of view divided by zoom. For
		// example, 800 with pct 1 and zoom 0.5 gives 1600.
		return _widthView * _worldUnitFactor * olevelLayer.GetPctOfView() / olevelLayer.GetZoom() / _worldUnitFactor;
	}
	public virtual float GetHeightView(LevelLayer olevelLayer)
	{
		return _heightView * _worldUnitFactor * olevelLayer.GetPctOfView() / olevelLayer.GetZoom() / _worldUnitFactor;
	}

	public virtual float GetXLeftBorder(LevelLayer oLayer)
	{
		return oLayer.boundsVisibleInCam.left;
	}
	public virtual float GetXRightBorder(LevelLayer oLayer)
	{
		return oLayer.boundsVisibleInCam.right;
	}
	public virtual float GetYUpBorder(LevelLayer oLayer)
	{
		return oLayer.boundsVisibleInCam.top;
	}
	public virtual float GetYDownBorder(LevelLayer oLayer)
	{
		return oLayer.boundsVisibleInCam.bottom;
	}

	public virtual float GetX()
	{
		return x;
	}

	public virtual float GetY()
	{
		return y;
	}

	public virtual float GetZ()
	{
		return z;
	}

	public virtual void OnAdd(Game context)
	{
	}

	public virtual void OnRemove(Game context)
	{
	}
	public virtual void SetEnable(bool b)
	{
		_isEnable = b;
	}

	public virtual bool IsEnabled()
	{
		return _isEnable;
	}

	public virtual void StopShakeConstantCamera()
	{
		_minShake = 0;
		_nShake = 0;
		MoveOf(_context, -_oldShakeX, -_oldShakeY, 0, 1, 1, 1);
		_oldShakeX = 0;
		_oldShakeY = 0;
	}
	public virtual void SetDynamicFollow(Actor obj)
	{
		_dynamicFollow = obj;
		isManual = false;
	}

	public virtual void SetZoom(float n)
	{
		_nZoom = n;
	}

	public virtual void SetEase(float nx, float ny, float nz)
	{
		_nEaseX = nx;
		_nEaseY = ny;
		_nEaseZ = nz;
	}

	/// <summary>
	/// Fields are comma separated and the first is the command. SHAKE starts a shake of 5 with
	/// floor 5. ZOOM_TO and CHANGE_EASE need a numeric first parameter, and CHANGE_EASE sets all
	/// three eases to that one value. Anything else is logged.
	/// </summary>
	public virtual void OnMessage(string s)
	{
		UnityScript.Lang.Array pts = s.Split(',');
		string msg = (string)pts.shift();
		if (msg == MSG_SHAKE)
		{
			ShakeCamera(5, 5f);
		}
		else if (msg == MSG_STOP_SHAKE)
		{
			StopShakeConstantCamera();
		}
		else if (msg == MSG_ZOOM_TO)
		{
			if (pts.length > 0 && !FlashUtils.myIsNan(FlashUtils.myParseFloat((string)pts[0])))
			{
				SetZoom(RuntimeServices.UnboxSingle(pts[0]));
			}
			else
			{
				UnityEngine.Debug.Log("ERROR :: Camera_c :: OnMessge :: ZOOM_TO :: Wrong Paramters " + s);
			}
		}
		else if (msg == MSG_CHANGE_EASE)
		{
			if (pts.length > 0 && !FlashUtils.myIsNan(FlashUtils.myParseFloat((string)pts[0])))
			{
				SetEase(RuntimeServices.UnboxSingle(pts[0]), RuntimeServices.UnboxSingle(pts[0]), RuntimeServices.UnboxSingle(pts[0]));
			}
			else
			{
				UnityEngine.Debug.Log("ERROR :: Camera_c :: OnMessge :: MSG_CHANGE_EASE :: Wrong Paramters " + s);
			}
		}
		else
		{
			UnityEngine.Debug.Log("ERROR :: Camera :: OnMessge :: Je comprend pas le msg : " + s);
		}
	}

	public virtual Vector3D GetPosition3D()
	{
		return new Vector3D(x, y, z);
	}

	/// <summary>
	/// Uses ease 1 and bForce true, so the new position is not clamped to bounds.
	/// </summary>
	public virtual void SetPosition3D(Vector3D p)
	{
		MoveOf(_context, p.x - x, p.y - y, p.z - z, 1, 1, 1, true);
	}
}
