/*
 * Root display object that builds and runs the game. The constructor records itself for the static
 * accessor. Init sets the stage scale mode, builds every manager in CreateManagers, initialises
 * the input and engine helpers, and hooks the saved-file and purchase callbacks. CreateGame
 * attaches the game and starts the per-frame Update, which steps screens, game, sound and keys in
 * that order. _banned is a frame counter that, once started, shows the cheat screen after more
 * than 1000 frames.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MainGame : MovieClip
{
	private static MainGame _instance;
	
	 protected Game _game;
	 
	 protected AnimationManager _animMgr;
	 
	 protected ScreenManager _screenMgr;
	 
	 protected Jukebox _jukeBox;
	 
	 protected PhysicManager _physicMgr;
	 
	 protected TextFactory _textFactory;
	 
	 protected FileManager _fileMgr;
	 
	 protected GameManagers _gameManagers;
	 
	 protected MetaGame _metaGame;
	 
	 private int _banned;

	 public MainGame()
	{
		// -1 means the counter is off.
		_banned = -1;
		// Each new MainGame replaces the static instance.
		_instance = this;
	}

	 public virtual void Init()
	{
		if (VersionInfo.debugVersion)
		{
			stage.scaleMode = "NO_SCALE";
		}
		else if (VersionInfo.defaultScaleMode != null)
		{
			stage.scaleMode = VersionInfo.defaultScaleMode;
		}
		CreateManagers();
		KeyManager.Init(this);
		Moteur.Init();
		GameTree.Init(_game);
		// If the saved data isn't loaded yet, defer the follow-up to the API's load callback;
		// otherwise run it now.
		if (!ExternalAPIManager.getSavedFileAPI().getdataLoaded())
		{
			ExternalAPIManager.getSavedFileAPI().setonDataLoadedCallback(new Callback(new CallableDelegate(new Action(afterSavedFiledRetreived)), this, null));
		}
		else
		{
			afterSavedFiledRetreived();
		}
		ExternalAPIManager.getPremiumAPI().setonPurchaseCallback(new Callback(new CallableDelegate(new Action(onItemPurchased)), this, null));
		// Setting the counter to 0 starts it, and Update shows the cheat screen later.
		if (!VersionInfo.useSiteLock && SiteLocking.IsBanned(this))
		{
			_banned = 0;
		}
	}

	 protected virtual void afterSavedFiledRetreived()
	 {
	 	// If the external save is empty, the local file may be transferred to it. A non-empty
	 	// external save is loaded instead.
	 	if(ExternalAPIManager.getSavedFileAPI().getisEmpty())
	 	{
	 		if(VersionInfo.autoTransferFileOnConnect)
	 			FileManager.getinstance().TransferSaveFileToExternalAPI();
	 	}
	 	else
	 	{
	 		FileManager.getinstance().LoadFromSaveAPI();
	 	}
	 }
	 
	 protected virtual void CreateManagers()
	{
		// Game is created first because most managers below take it.
		_game = new Game();
		_animMgr = new AnimationManager(new AnimationFactory());
		_jukeBox = new Jukebox(new SfxFactory());
		_screenMgr = new ScreenManager(this, this, new ScreenFactory(), _game);
		_physicMgr = new PhysicManager(_game, new PhysicFactory());
		_textFactory = new TextFactory();
		_fileMgr = new FileManager(this, new GameProgressFactory(), 3, "Game");
		_gameManagers = new GameManagers(new AmmoManager(_game,  new AmmoFactory()), new BehaviorManager(_game,  new BehaviorFactory()), new GameEffectManager(_game,  new GameEffectFactory()), new EnemyManager(_game,  new EnemyFactory()), new LevelEventManager(_game,  new LevelEventFactory()), new HeroManager(_game,  new HeroFactory()), new ItemManager(_game,  new ItemFactory()), new MetaManager(_game,  new MetaFactory()), new SpeedManager(), new WeaponManager(_game, new WeaponFactory()), new TeamFactory());
		// The meta game is 700 by 550, and it receives the manager bundle before Game.Init uses
		// it.
		_metaGame = MetaManager.getinstance().CreateMetaGame((float)700, (float)550);
		_metaGame.debug = false;
		_metaGame.gameManagers = _gameManagers;
		_game.Init(_metaGame);
		addChild(_game);
	}
	 
	 public virtual void CreateGame()
	{
		_game.Init(_metaGame);
		// Index 0 puts the game beneath any other children of this clip.
		addChildAt(_game, 0);
		addEventListener(FlashEvent.ENTER_FRAME, new CallableDelegate(new Action(Update)));
	}
	
	 public override void onEnterFrame()
	{
		base.onEnterFrame();
	}

	 public virtual void Update()
	{
		ScreenManager.getinstance().Update(this);
		_game.Update();
		Jukebox.getinstance().Update(this);
		KeyManager.Update();
		if (_banned != -1)
		{
			_banned++;
			// Example: started at 0, the counter passes 1000 on the 1001st Update. It then shows
			// the cheat screen once and switches off.
			if (_banned > 1000)
			{
				ScreenManager.getinstance().ShowCheatScreen();
				_banned = -1;
			}
		}
	}

	 protected virtual void onAddSticker(MovieClip sticker)
	{
		// Stickers take no mouse input, for themselves or their children.
		sticker.mouseEnabled = (sticker.mouseChildren = false);
	}

	 public virtual void Draw()
	{
		_game.Draw();
	}

	 public virtual void Destroy()
	{
		removeEventListener(FlashEvent.ENTER_FRAME, new CallableDelegate(new Action(Update)));
		KeyManager.Destroy();
	}

	 /// <summary>
	 /// Empties the factory caches of the animation, screen, sfx and physics managers and of each
	 /// game manager.
	 /// </summary>
	 public virtual void ClearAllCaches()
	{
		AnimationManager.getfactoryCache().ClearCache();
		ScreenManager.getinstance().factoryCache.ClearCache();
		SfxManager.getfactoryCache().ClearCache();
		PhysicManager.getinstance().factoryCache.ClearCache();
		_gameManagers.ammoMgr.factoryCache.ClearCache();
		_gameManagers.behaviorMgr.factoryCache.ClearCache();
		_gameManagers.enemyMgr.factoryCache.ClearCache();
		_gameManagers.gameFxMgr.factoryCache.ClearCache();
		_gameManagers.heroMgr.factoryCache.ClearCache();
		_gameManagers.itemMgr.factoryCache.ClearCache();
		_gameManagers.levelEventMgr.factoryCache.ClearCache();
		_gameManagers.metaMgr.factoryCache.ClearCache();
		_gameManagers.weaponMgr.factoryCache.ClearCache();
	}

	 protected virtual void onItemPurchased()
	{
	}

	 public virtual void Reset()
	{
	}
	
	 public virtual Game game
	{
	    get
	    {
	        return _game;
	    }
	}
	
	public static MainGame instance
	{
		get
		{
			return _instance;
		}
	}
}
