/*
 * Top-level game object and singleton. The constructor stores the instance and adds the screen
 * container. CreateManagers builds the game and its managers and connects the store for the build.
 * Init shows the intro screens, selects the first saved progress, and starts store-specific
 * plugins, ads and analytics. Static helpers act on ads only for builds that have them, and drop
 * the banner once anything has been bought. This class also owns the single tutorial screen and
 * the level launch that places the hero and camera.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SK_Main : MainGame
{
	
	private MovieClip _screens = new MovieClip();

	[NonSerialized]
	private static SK_Main _instance;

	[NonSerialized]
	public static UnityEngine.GameObject dgPluginObj;

	[NonSerialized]
	public static DGPlugin dgPlugin;

	private TutoScreen _tutoScreen;

	public SK_Main()
	{
		// getInstance returns the last SK_Main constructed; AnimationView.Update reaches the game
		// through it.
		_instance = this;
		addChild(_screens);
	}

	/// <summary>
	/// The managers are bundled into the meta game before it is passed to _game.Init, and the game
	/// exists before any manager receives it.
	/// </summary>
	protected override void CreateManagers()
	{
		_game = new SK_Game(this);
		TextFactory.CreateInstance(new SK_TextFactory());
		_animMgr = new AnimationManager(new SK_AnimationFactory());
		_jukeBox = new Jukebox(new SK_SfxFactory());
		_screenMgr = new ScreenManager(this, _screens, new SK_ScreenFactory(), _game);
		_physicMgr = new PhysicManager(_game, new PhysicFactory());
		new FileManager(this, new SK_GameProgressFactory(), 1, "Game");
		_gameManagers = new GameManagers
		(
			new AmmoManager(_game, new MK_AmmoFactory()),
			new SK_BehaviorManager(_game, new SK_BehaviorFactory()),
			new SK_GameEffectManager(_game, new SK_GameEffectFactory()),
			new SK_EnemyManager(_game, new SK_EnemyFactory()),
			new LevelEventManager(_game, new SK_LevelEventFactory()),
			new SK_HeroManager(_game, new SK_HeroFactory()),
			new SK_ItemManager(_game, new SK_ItemFactory()),
			new SK_MetaManager(_game, new SK_MetaFactory()),
			new SpeedManager(),
			new WeaponManager(_game, new WeaponFactory()),
			new TeamFactory()
		);
		_metaGame = MetaManager.getinstance().CreateMetaGame(480, 720);
		_metaGame.debug = false;
		_metaGame.gameManagers = _gameManagers;
		_game.Init(_metaGame);
		addChildAt(_game, 0);
		SK_Debug.Init(_game);
		_game.camera.SetEase(0.05f, 0.9f, 0.085f);
		// At most one store backend is connected; a purchase error on either one shows the error
		// box through onItemPurchasedFailed.
		if (SK_VersionInfo.IsAmazonBuild())
		{
			Prime31AmazonIAP prime31AmazonIAP = new Prime31AmazonIAP();
			prime31AmazonIAP.setonPurchaseCallbackError(new Callback(new MethodCallable(onItemPurchasedFailed), this, null));
			ExternalAPIManager.SetPremiumAPI(prime31AmazonIAP);
			prime31AmazonIAP.Connect(this, null, null);
		}
		else if (SK_VersionInfo.IsGoogleBuild())
		{
			Prime31GooglePlayInApp prime31GooglePlayInApp = new Prime31GooglePlayInApp("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
			prime31GooglePlayInApp.setonPurchaseCallbackError(new Callback(new MethodCallable(onItemPurchasedFailed), this, null));
			ExternalAPIManager.SetPremiumAPI(prime31GooglePlayInApp);
			prime31GooglePlayInApp.Connect(this, null, null);
		}
	}

	public override void Init()
	{
		base.Init();
		AllMetaLevels.Init(_game);
		// With the flag set, the two screens play as a sequence that ends on the intro screen;
		// otherwise the intro screen shows alone.
		if (VersionInfo.canShowEldemexAnims)
		{
			ScreenManager.getinstance().ShowSuiteScreen(new int[]
			{
				ScreenFactory.ELDEMEX_INTRO,
				SK_ScreenFactory.ID_INTRO_SCREEN
			});
		}
		else
		{
			ScreenManager.getinstance().ShowScreen(SK_ScreenFactory.ID_INTRO_SCREEN);
		}
		Jukebox.getinstance().SetMusicVolume(1f);
		FileManager.getinstance().SelectGameProgress(FileManager.getinstance().GetGameProgress(0));
        UnityEngine.GameObject original = null;
		if (SK_VersionInfo.IsNookBuild())
		{
            original = (UnityEngine.Resources.Load("DGPlugin") as UnityEngine.GameObject);
		}
		else if (SK_VersionInfo.IsAmazonBuild())
		{
            original = (UnityEngine.Resources.Load("DGPluginAmazon") as UnityEngine.GameObject);
			Prime31GameCircleAPI prime31GameCircleAPI = new Prime31GameCircleAPI();
			ExternalAPIManager.SetAchievementAPI(prime31GameCircleAPI);
			ExternalAPIManager.SetScoreAPI(prime31GameCircleAPI);
			prime31GameCircleAPI.Connect(this, null, null);
		}
		// For Nook and Amazon builds the loaded prefab is instantiated and its plugin asked for
		// entitlements, which are delivered to OnLoadEntitlements, where they are ignored.
		if (SK_VersionInfo.IsNookBuild() || SK_VersionInfo.IsAmazonBuild())
		{
            dgPluginObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(original);
            dgPlugin = (DGPlugin)dgPluginObj.GetComponent(typeof(DGPlugin));
			dgPlugin.OnEntitlementsLoaded += new DGPluginEntitlementEvent(OnLoadEntitlements);
			dgPlugin.LoadEntitlements();
		}
		// Ads start only for ad builds where nothing has been bought; CreateAdMobAds then shows
		// the top banner.
		if (SK_VersionInfo.HasAds() && !StatsStatic.HasBoughtSomething())
		{
			if (SK_VersionInfo.IsAmazonBuild())
			{
				AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID_AMAZON");
				ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID_AMAZON", "YOUR_CHARTBOOST_APP_SIGNATURE_AMAZON");
			}
			else if (SK_VersionInfo.IsGoogleBuild())
			{
				AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID_GOOGLE");
				ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID_GOOGLE", "YOUR_CHARTBOOST_APP_SIGNATURE_GOOGLE");
			}
			AdMobAndroid.setTestDevices(new string[]
			{
				"YOUR_TEST_DEVICE_ID"
			});
			CreateAdMobAds();
		}
		// Opens the analytics session, then logs a timed session-length event and a plain session
		// count.
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", true, false);
		RecordFlurryEvent("SessionTime", true);
		RecordFlurryEvent("NumSession", false);
	}

	/// <summary>
	/// Creates the smart banner at top centre, or removes it once anything has been bought; does
	/// nothing for builds without ads.
	/// </summary>
	public static void CreateAdMobAds()
	{
		if (!SK_VersionInfo.HasAds())
		{
			return;
		}
		if (StatsStatic.HasBoughtSomething())
		{
			AdMobAndroid.destroyBanner();
		}
		else
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		}
	}

	/// <summary>
	/// Uses the same test as CreateAdMobAds but reloads the existing banner instead of creating
	/// one; onItemPurchased calls it so ads are rechecked after a purchase.
	/// </summary>
	public static void RefreshAdMobAds()
	{
		if (!SK_VersionInfo.HasAds())
		{
			return;
		}
		if (StatsStatic.HasBoughtSomething())
		{
			AdMobAndroid.destroyBanner();
		}
		else
		{
			AdMobAndroid.refreshAd();
		}
	}

	public static void CacheChartBoost()
	{
		if (!SK_VersionInfo.HasAds())
		{
			return;
		}
		ChartBoostAndroid.cacheInterstitial(null);
	}

	/// <summary>
	/// Buyers only trigger a cache request and never see the interstitial; other players see it
	/// once the play count reaches 3.
	/// </summary>
	public static void ShowChartBoost()
	{
		if (!SK_VersionInfo.HasAds())
		{
			return;
		}
		if (StatsStatic.HasBoughtSomething())
		{
			CacheChartBoost();
		}
		else if (StatsStatic.getInstance().GetValue(StatsStatic.ID_NUMPLAYS) >= 3f)
		{
			ChartBoostAndroid.showInterstitial(null);
		}
	}

	public static void RecordFlurryEvent(string name, bool timed)
	{
		FlurryAndroid.logEvent(name, timed);
	}

	public static void FlurryEndTimedEvent(string name)
	{
		FlurryAndroid.endTimedEvent(name);
	}

	public static void FlurryQuit()
	{
		FlurryAndroid.onEndSession();
	}

	/// <summary>
	/// Nook and Amazon builds use dgPlugin, which Init creates only for those builds; Google builds
	/// open the store page URL.
	/// </summary>
	public static void MoreGames()
	{
		if (SK_VersionInfo.IsNookBuild() || SK_VersionInfo.IsAmazonBuild())
		{
			dgPlugin.ShowMoreGames();
		}
		else if (SK_VersionInfo.IsGoogleBuild())
		{
			Utils.navigateToURLAndRecord(SK_VersionInfo.URL_MOREGAMES_GOOGLEPLAY);
		}
	}

	public virtual void OnLoadEntitlements(string[] array)
	{
	}

	/// <summary>
	/// Each of the three products is checked separately against the last purchase. A match adds
	/// that product's cash to the hero progress, with the sum taken through float and truncated to
	/// int, and bumps its bought counter. Afterwards a success box is shown, screens are refreshed,
	/// progress is saved to the external API, and ads are rechecked.
	/// </summary>
	protected override void onItemPurchased()
	{
		base.onItemPurchased();
		if (ExternalAPIManager.getPremiumAPI().IsLastItemPurchased(MetaInAppEnum.META_IN_APP_0))
		{
			SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)((float)SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_0);
			global::StatsStatic.getInstance().AddValue(StatsStatic.ID_HAS_BOUGHT0, 1f);
		}
		if (ExternalAPIManager.getPremiumAPI().IsLastItemPurchased(MetaInAppEnum.META_IN_APP_1))
		{
			SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)((float)SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_1);
			global::StatsStatic.getInstance().AddValue(StatsStatic.ID_HAS_BOUGHT1, 1f);
		}
		if (ExternalAPIManager.getPremiumAPI().IsLastItemPurchased(MetaInAppEnum.META_IN_APP_2))
		{
			SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)((float)SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_2);
			global::StatsStatic.getInstance().AddValue(StatsStatic.ID_HAS_BOUGHT2, 1f);
		}
		ShowMsgBox(SK_TextFactory.ID_TRANSACTION_SUCCESS, null, null, 16, QuestionBoxScreen.TYPE_OK);
		ScreenManager.getinstance().RefreshAll();
		FileManager.getinstance().SaveToExternalAPI();
		RefreshAdMobAds();
	}

	private void onItemPurchasedFailed()
	{
		ShowMsgBox(SK_TextFactory.ID_TRANSACTION_ERROR, null, null, 16, QuestionBoxScreen.TYPE_OK);
		ScreenManager.getinstance().RefreshAll();
	}

	/// <summary>
	/// Creates the tutorial screen on first use and reuses it until HideTuto, changing only its
	/// frame; HasTuto reports whether one is up.
	/// </summary>
	public virtual TutoScreen ShowTuto(int frame)
	{
		if (RuntimeServices.EqualityOperator(_tutoScreen, null))
		{
			_tutoScreen = (ScreenManager.instance.ShowScreen(SK_ScreenFactory.ID_TUTO_SCREEN) as TutoScreen);
		}
		_tutoScreen.SetFrameTuto(frame);
		return _tutoScreen;
	}

	public virtual bool HasTuto()
	{
		return !RuntimeServices.EqualityOperator(_tutoScreen, null);
	}

	public virtual void HideTuto()
	{
		if (!RuntimeServices.EqualityOperator(_tutoScreen, null))
		{
			ScreenManager.instance.RemoveScreen(_tutoScreen);
			_tutoScreen = null;
		}
	}

	public virtual void LaunchGame()
	{
		_game.LoadLevel(AllMetaLevels.A1_Outside, new Callback(new MethodCallable(LevelLoaded), this, null), null);
	}

	public virtual void LevelLoaded()
	{
		// Places a hero built from new meta data, adds it as the player, moves the camera, and
		// re-inserts the game at index 0.
		MetaMKActor metaMKActor = ((SK_HeroManager)_game.heroManager).CreateMetaHero(240, 0);
		_game.AddPlayerFromMeta(metaMKActor, false);
		_game.camera.Goto(_game, 240f, 260f, 1000f);
		addChildAt(_game, 0);
	}

	private void handleUnload(FlashEvent e)
	{
		Destroy();
	}

	public static void ShowMsgBox(int msgId, Callback yesCallback, Callback noCallback, int size, int typeMsg)
	{
		QuestionBoxScreen questionBoxScreen = ScreenManager.getinstance().ShowScreen(SK_ScreenFactory.ID_QUESTION_SCREEN) as QuestionBoxScreen;
		questionBoxScreen.InitMsgBox(msgId, yesCallback, noCallback, size, typeMsg);
	}

	public static void ShowMsgBoxFromString(string msgText, Callback yesCallback, Callback noCallback)
	{
		QuestionBoxScreen questionBoxScreen = ScreenManager.getinstance().ShowScreen(SK_ScreenFactory.ID_QUESTION_SCREEN) as QuestionBoxScreen;
		questionBoxScreen.InitMsgBoxWithString(msgText, yesCallback, noCallback);
	}

	public static SK_Main getInstance()
	{
		return _instance;
	}
}

/// <summary>
/// Wraps a parameterless method as an ICallable so it can back a Callback; arguments are ignored
/// and the result is always null.
/// </summary>
internal sealed class MethodCallable : ICallable
{
	private readonly Action _method;

	public MethodCallable(Action method)
	{
		_method = method;
	}

	public object Call(object[] args)
	{
		_method();
		return null;
	}
}
