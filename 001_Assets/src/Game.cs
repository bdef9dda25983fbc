/*
 * Runs one level of play. Init wires the event manager, camera and level manager to the shared
 * managers from the MetaGame, and LoadLevel starts loading the level. Ticking only begins once the
 * load callback sets the init flag. Each Update walks a packed list of IUpdatable objects, then
 * the fixed managers. Removals and destruction asked for during a frame are queued and applied at
 * the end of that Update, so the list is never reshaped while it is being walked.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Game : MovieClip
{
	/// <summary>
	/// Packed array of updatables. Only the first _tabUpdateIndex slots are used, and it grows by
	/// 50 when full.
	/// </summary>
	private IUpdatable[] _tabUpdate;
	/// <summary>
	/// Updatables waiting to be taken out of _tabUpdate at the end of the current Update.
	/// </summary>
	private IUpdatable[] _tabUpdatableToRemove;
	private int _tabUpdateIndex;
	private int _tabUpdatableToRemoveIndex;
	private GameCamera _camera;
	private LevelManager _lvlMgr;
	private GameEventManager _eventManager;
	private LevelLayer _actionLayer;
	private bool _paused;
	private bool _isInit;
	private GameManagers _gameMgr;
	private MetaGame _metaGame;
	private MetaLevel _metaLevel;
	/// <summary>
	/// WaitCallback objects made by AddWaitCallback, kept so that ClearWaitCallback can remove
	/// every pending one during Destroy.
	/// </summary>
	private UnityScript.Lang.Array _waitCallback;
	private bool _levelEditorMode;
	/// <summary>
	/// Set by DestroyAfterUpdate so that Destroy runs after the current frame's updates finish
	/// rather than in the middle of them.
	/// </summary>
	private bool _destroyAfterUpdate;

	public Game()
	{
		_tabUpdate = new IUpdatable[100];
		_tabUpdatableToRemove = new IUpdatable[100];
		_waitCallback = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Must run before LoadLevel, because LoadLevel and Update use the level manager, camera and
	/// managers set here.
	/// </summary>
	public virtual void Init(MetaGame metaGame)
	{
		_gameMgr = metaGame.gameManagers;
		_eventManager = new GameEventManager(this, new GameEventFactory());
		_camera = new GameCamera(this, metaGame.width, metaGame.height);
		_lvlMgr = new LevelManager(this);
		_metaGame = metaGame;
		_destroyAfterUpdate = false;
	}

	public virtual void LoadLevel(MetaLevel metaLevel, Callback endCallBack, Callback progressCallback)
	{
		LoadLevel(metaLevel, endCallBack, progressCallback, true);
	}

	public virtual void LoadLevel(MetaLevel metaLevel, Callback endCallBack, Callback progressCallback, bool autoStartLevelEvent)
	{
		_destroyAfterUpdate = false;
		_metaLevel = metaLevel;
		// The level manager is given a wrapper that calls LevelLoaded with the caller's end
		// callback in its argument array, so the init flag is set before that callback runs.
		levelManager.LoadLevel(metaLevel, new Callback(LevelLoaded, this, (UnityScript.Lang.Array)new Callback[] { endCallBack }), progressCallback);

		if (_levelEditorMode != true)
		{
			if (autoStartLevelEvent)
			{
				levelEventManager.InitLevel(this, metaLevel.levelEventId);
			}
		}

		// Bounds are applied while loading is still under way, so the camera clamps to the new
		// level as soon as it moves.
		camera.SetBounds(metaLevel.camBoundsLeft, metaLevel.camBoundsRight, metaLevel.camBoundsUp, metaLevel.camBoundsDown);
		EldemexDebug.AddDessinGroup(EldemexDebug.GD_LIGNE, actionLayer.GetDebugContainer());
	}

	public virtual Actor AddPlayerFromMeta(MetaActor metaHero, bool fromLevelLoaded)
	{
		// A hero from a freshly loaded level has its metadata position overwritten with the
		// level's hero start point before it is created.
		if (fromLevelLoaded)
		{
			metaHero.x = _metaLevel.heroPos.x;
			metaHero.y = _metaLevel.heroPos.y;
		}

		return heroManager.CreateHero(metaHero);
	}

	protected virtual void LevelLoaded(Callback c)
	{
		// Until this runs, Update returns at once, so nothing ticks during loading.
		_isInit = true;
		if (c != null)
			c.DoCallback();
	}

	public virtual DisplayObjectContainer GetVisualContainer()
	{
		return this;
	}

	public virtual void AlterBackGround(FlashAnimation backGround, LevelLayer layer)
	{
	}

	public virtual float AlterCompression(float n)
	{
		return n;
	}

	/// <summary>
	/// Order matters: updatables first, then enemies and level events, then the camera so that it
	/// frames the new positions, then the level and speed managers. Queued removals and a pending
	/// destroy are handled last.
	/// </summary>
	public virtual void Update()
	{
		if (!_isInit)
		{
			return;
		}

		if (VersionInfo.debugVersion && KeyManager.IsKeyDown(Keyboard.HOME))
		{
			EldemexDebug.EffaceGroupeDessin(EldemexDebug.GD_LIGNE);
		}

		for (int i = 0; i < _tabUpdateIndex; i++)
		{
			IUpdatable u = _tabUpdate[i];
			// Items queued by RemoveUpdatable are already disabled, so they are skipped here even
			// though they stay in the array until the end of the frame.
			if (u.IsEnabled())
			{
				u.Update(this);
			}
		}

		enemyManager.Update();
		levelEventManager.UpdateLevel(this);

		if (_camera.IsEnabled())
		{
			_camera.Update(this);
		}

		if (_lvlMgr.IsEnabled())
		{
			_lvlMgr.Update(this);
		}

		if (speedManager.IsEnabled())
		{
			speedManager.Update(this);
		}

		ClearUpdatableToRemove();

		if (_destroyAfterUpdate)
		{
			_destroyAfterUpdate = false;
			Destroy();
		}
	}

	public virtual void Draw()
	{
	}

	public virtual void UpdateAllActorColision()
	{
		UpdateCollisionInArray((UnityScript.Lang.Array)ammoManager.activeFactoryObjects);
		UpdateCollisionInArray((UnityScript.Lang.Array)enemyManager.activeFactoryObjects);
		UpdateCollisionInArray((UnityScript.Lang.Array)heroManager.activeFactoryObjects);
		UpdateCollisionInArray((UnityScript.Lang.Array)gameEffectManager.activeFactoryObjects);
		UpdateCollisionInArray((UnityScript.Lang.Array)itemManager.activeFactoryObjects);
	}

	public virtual void UpdateCollisionInArray(UnityScript.Lang.Array a)
	{
		if (a == null)
		{
			return;
		}
		for (int i = 0; i < a.length; i++)
		{
			Actor ac = a[i] as Actor;
			if (ac != null)
			{
				ac.UpdateMyCollision();
			}
		}
	}

	public virtual void Pause(bool pause)
	{
		// Pause is also pushed to the static Actor.Pause, so it reaches actors through that shared
		// state.
		Actor.Pause(pause);
		_paused = pause;
	}

	public virtual void DestroyAfterUpdate()
	{
		_destroyAfterUpdate = true;
	}

	/// <summary>
	/// Does nothing unless a level finished loading. Teardown order: wait callbacks, level events,
	/// all managed objects, event switches, layers and camera. The init flag is cleared last so
	/// that Update stops ticking.
	/// </summary>
	protected virtual void Destroy()
	{
		if (!_isInit)
		{
			return;
		}

		ClearWaitCallback();
		levelEventManager.DestroyLevel(this);
		heroManager.DestroyAllHero();
		ammoManager.DestroyAllAmmo();
		enemyManager.DestroyAll();
		gameEffectManager.DestroyAll();
		itemManager.DestroyAll();
		_eventManager.DestroyAllEventSwitch();

		levelManager.DestroyAllLayer();
		_actionLayer = null;
		_camera.Destroy();
		LevelBmpBank.getinstance().Destroy();
		_isInit = false;
	}

	public virtual void ReInit(MetaLevel metaLevel, Callback callBackLevelLoaded, Callback callbackProgress)
	{
		// Destroy runs first so the old level's objects and layers are gone before the new load
		// begins.
		Destroy();
		LoadLevel(metaLevel, callBackLevelLoaded, callbackProgress);
	}

	/// <summary>
	/// OnAdd runs before the item is stored and SetEnable(true) runs after. The array grows as soon
	/// as its last slot fills, so the next call always has room; for example, the 100th add makes
	/// it 150 long.
	/// </summary>
	public virtual void AddUpdatable(IUpdatable oUpdatable)
	{
		oUpdatable.OnAdd(this);
		_tabUpdate[_tabUpdateIndex] = oUpdatable;
		_tabUpdateIndex++;
		if (_tabUpdateIndex >= _tabUpdate.Length)
		{
			IUpdatable[] a = new IUpdatable[_tabUpdate.Length + 50];
			for (int i = 0; i < _tabUpdate.Length; i++)
			{
				a[i] = _tabUpdate[i];
			}
			_tabUpdate = a;
		}
		oUpdatable.SetEnable(true);
	}

	/// <summary>
	/// Only queues and disables the item. It stays in _tabUpdate until ClearUpdatableToRemove runs
	/// at the end of Update.
	/// </summary>
	public virtual void RemoveUpdatable(IUpdatable oUpdatable)
	{
		_tabUpdatableToRemove[_tabUpdatableToRemoveIndex] = oUpdatable;
		_tabUpdatableToRemoveIndex++;
		if (_tabUpdatableToRemoveIndex >= _tabUpdatableToRemove.Length)
		{
			IUpdatable[] tab = new IUpdatable[_tabUpdatableToRemove.Length + 50];
			for (int i = 0; i < _tabUpdatableToRemove.Length; i++)
			{
				tab[i] = _tabUpdatableToRemove[i];
			}
			_tabUpdatableToRemove = tab;
		}
		oUpdatable.SetEnable(false);
	}

	/// <summary>
	/// For each queued item, finds its first match, calls OnRemove and shifts every later slot down
	/// by one, then nulls the last slot and lowers the count. An item that is absent or queued
	/// twice is acted on at most once. For example, removing B from [A,B,C] gives [A,C] with count
	/// 2.
	/// </summary>
	private void ClearUpdatableToRemove()
	{
		for (int i = 0; i < _tabUpdatableToRemoveIndex; i++)
		{
			IUpdatable u = _tabUpdatableToRemove[i];
			bool found = false;
			_tabUpdatableToRemove[i] = null;
			int j = 0;
			for (; j < _tabUpdate.Length - 1; j++)
			{
				if (!found && _tabUpdate[j] == u)
				{
					found = true;
					u.OnRemove(this);
				}
				if (found)
				{
					_tabUpdate[j] = _tabUpdate[j + 1];
				}
			}
			if (found)
			{
				_tabUpdate[j] = null;
				_tabUpdateIndex--;
			}
		}
		_tabUpdatableToRemoveIndex = 0;
	}

	public virtual WaitCallback AddWaitCallback(int frame, Callback callback, bool pausable)
	{
		WaitCallback waitCallback = new WaitCallback(this, frame, callback, pausable);
		AddUpdatable(waitCallback);
		_waitCallback.push(waitCallback);
		return waitCallback;
	}

	public virtual void RemoveWaitCallback(WaitCallback waitCallback)
	{
		RemoveUpdatable(waitCallback);
		Utils.RemoveFromArray(_waitCallback, waitCallback);
	}

	public virtual void ClearWaitCallback()
	{
		// RemoveWaitCallback also takes the entry out of _waitCallback, so repeatedly removing
		// index 0 empties the list.
		while (_waitCallback.length > 0)
		{
			WaitCallback waitCallback = (WaitCallback)_waitCallback[0];
			RemoveWaitCallback(waitCallback);
		}
	}

	public virtual int GetNBUpdatable()
	{
		return _tabUpdateIndex;
	}

	public virtual LevelLayer actionLayer
	{
		get { return _lvlMgr.actionLayer; }
	}

	public virtual GameCamera camera
	{
		get { return _camera; }
	}

	public virtual LevelManager levelManager
	{
		get { return _lvlMgr; }
	}

	/// <summary>
	/// These accessors forward to the GameManagers given to Init; _gameMgr is null before Init
	/// runs.
	/// </summary>
	public virtual AmmoManager ammoManager
	{
		get { return _gameMgr.ammoMgr; }
	}

	public virtual BehaviorManager behaviorManager
	{
		get { return _gameMgr.behaviorMgr; }
	}

	public virtual EnemyManager enemyManager
	{
		get { return _gameMgr.enemyMgr; }
	}

	public virtual HeroManager heroManager
	{
		get { return _gameMgr.heroMgr; }
	}

	public virtual GameEffectManager gameEffectManager
	{
		get { return _gameMgr.gameFxMgr; }
	}

	public virtual GameEventManager gameEventManager
	{
		get { return _eventManager; }
	}

	public virtual ItemManager itemManager
	{
		get { return _gameMgr.itemMgr; }
	}

	public virtual WeaponManager weaponManager
	{
		get { return _gameMgr.weaponMgr; }
	}

	public virtual SpeedManager speedManager
	{
		get { return _gameMgr.speedMgr; }
	}

	public virtual LevelEventManager levelEventManager
	{
		get { return _gameMgr.levelEventMgr; }
	}

	public virtual TeamFactory teamFactory
	{
		get { return _gameMgr.teamFactory; }
	}

	public virtual Actor GetPlayer1()
	{
		return heroManager.GetPlayer1();
	}

	public virtual bool isInit
	{
		get { return _isInit; }
	}

	public virtual bool paused
	{
		get { return _paused; }
	}

	protected virtual GameManagers gameMgr
	{
		get { return _gameMgr; }
	}

	public virtual MetaGame metaGame
	{
		get { return _metaGame; }
	}

	public virtual MetaLevel metaLevel
	{
		get { return _metaLevel; }
	}

	public virtual bool levelEditorMode
	{
		get { return _levelEditorMode; }
		set { _levelEditorMode = value; }
	}
}
