/*
 * Exercises the game's managers, screens, prefab loading, sounds, store and score plug-ins, speed
 * freezes, debug tree, texts and line collisions by driving a real start of the game through
 * GameHost. Each test first calls Launch.Elsewhere, so its body runs in a fresh load of the
 * program with new static state. Started creates a GameHost with a new temporary prefs file, steps
 * 300 frames to reach the first screens and can launch a level. It stores the host in the static
 * field that later frame steps use. The nested factory subclasses each register one game class, so
 * a manager can be built around a known id.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EngineToolsTests
{
	/// <summary>
	/// Returns a Callback that adds one to n[i] each time it fires, so two callbacks can be counted
	/// in one array and read back after the calls.
	/// </summary>
	static Callback Count(int[] n, int i) { return new Callback((Action)(() => n[i]++)); }

	/// <summary>
	/// Set by Started and stepped by the tests; since each test body runs in its own fresh load,
	/// each load has its own copy of this field.
	/// </summary>
	static GameHost host;

	// The game started through GameHost, on its first screens; with level, its level launched as TitleScreen does.
	static Game Started(bool level, string build = "google")
	{
		// A new temporary prefs file per start means no save from another run is read; the build
		// option picks the variant, and the purchase-request test relies on it for its store
		// plug-in.
		host = new GameHost("--prefs", Path.GetTempFileName(), "--build", build);
		// 300 frames carry the game past its startup to the first screens, the same step that
		// opens the scripted menu tests.
		host.Frames(300);
		if (level) SK_Main.getInstance().LaunchGame();
		// Two more frames let a launched level settle before the game is read.
		host.Frames(2);
		return SK_Main.getInstance().game;
	}

	/// <summary>
	/// The collision circles registered for one team; tests read them to check that an actor joined
	/// or left its team.
	/// </summary>
	static CircleArray Team(Game game, int team) { return game.actionLayer.GetRefCollisionOfTeam(team); }

	/// <summary>
	/// An enemy factory whose one class is SK_Actor, so the id 0 passed by the tests builds a plain
	/// SK_Actor.
	/// </summary>
	class Enemies : EnemyFactory
	{
		protected override void AddGameClass() { PushClassLink(typeof(SK_Actor)); }
	}

	class Arms : WeaponFactory
	{
		protected override void AddGameClass() { PushClassLink(typeof(Weapon)); }
	}

	class LogoScreens : ScreenFactory
	{
		public static int MINI_LOGO;
		/// <summary>
		/// Keeps the id PushClassLink returns, so the test can show this screen without knowing how
		/// ids are numbered.
		/// </summary>
		protected override void AddGameClass() { MINI_LOGO = PushClassLink(typeof(EldemexMiniLogo)); }
	}

	[Fact]
	public void EnemyManagerCreatesEnemiesOnceInSightThatTheGameUpdatesHitsAndDestroys()
	{
		// In the outer load this reruns the test in a fresh load and returns true; inside that
		// load it returns false and the body runs.
		if (Launch.Elsewhere(this)) return;
		Game game = Started(true);
		SK_EnemyManager enemies = new SK_EnemyManager(game, new Enemies());
		int team = game.teamFactory.ENEMY1_TEAM;
		// The two metas differ only in their third argument, 100 against -100000; after one Update
		// the near one is built and the far one waits among those not in sight.
		MetaMKActor near = enemies.CreateMetaEnemy(0, 240, 100, 0, 0, 10, null);
		enemies.AddMetaActor(near);
		enemies.AddMetaActor(enemies.CreateMetaEnemy(0, 240, -100000, 0, 0, 10, null));
		enemies.Update();
		Assert.Equal(1, enemies.numActive);
		Assert.Equal(1, enemies.metaActorsNotInSight.length);
		// factoryObject is the actor the manager built for this meta.
		SK_Actor enemy = (SK_Actor)near.factoryObject;
		Assert.True(game.actionLayer.GetContainerById(LevelLayer.ENEMY_ID).contains(enemy.animationContainer));

		// Moving the actor and stepping one frame checks that the game's update copies its
		// position into the team's collision circle.
		enemy.px = 300;
		host.Frames(1);
		Assert.Equal(300f, Team(game, team).vectorArray[0].x);
		// A hit at the actor's new spot takes hp from the 10 it was created with down to 6,
		// matching the 4 passed after the 30.
		game.ammoManager.DoDamageAt(game, 300, 100, 0, 0, 30, 4, team, (IHeurtableContainer)game.GetPlayer1(), game.actionLayer.metaLayer);
		Assert.Equal(6.0, enemy.hp);
		// Destroying the actor drops the active count, and one frame later its circle has left the
		// team.
		enemies.DestroyActor(enemy);
		host.Frames(1);
		Assert.Equal(0, enemies.numActive);
		Assert.Equal(0, Team(game, team).length);
	}

	[Fact]
	public void MeleeAmmoHitsTargetsInReachEachFrameUntilDestroyed()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(true);
		int team = game.teamFactory.ENEMY1_TEAM;
		SK_EnemyManager enemies = new SK_EnemyManager(game, new Enemies());
		// CreateActor builds the enemy straight from its meta, with no AddMetaActor or Update and
		// so no in-sight check.
		SK_Actor enemy = (SK_Actor)enemies.CreateActor(enemies.CreateMetaEnemy(0, 240, 100, 0, 0, 10, null));
		// A melee ammo at 250,100 with rayon 20 reaches the enemy created at 240,100, 10 away.
		MetaAmmo meta = MetaManager.getinstance().CreateMetaAmmo(((AmmoFactory)game.ammoManager.factory).ID_AMMO_MELEE, game.actionLayer.metaLayer, team, (IHeurtableContainer)game.GetPlayer1());
		meta.x = 250;
		meta.y = 100;
		meta.rayon = 20;
		meta.dmg = 3;
		AmmoMelee ammo = (AmmoMelee)game.ammoManager.CreateAmmo(meta);
		Assert.True(game.actionLayer.GetAmmoContainer().contains(ammo.animationContainer));
		Assert.Equal(10.0, enemy.hp);

		// Two frames of 3 damage each take hp from 10 to 4, so the melee hits once per frame while
		// it lives.
		host.Frames(2);
		Assert.Equal(4.0, enemy.hp);
		// After DestroyAmmo further frames leave hp at 4 and no ammo active.
		game.ammoManager.DestroyAmmo(ammo);
		host.Frames(2);
		Assert.Equal(4.0, enemy.hp);
		Assert.Equal(0, game.ammoManager.numActive);
	}

	[Fact]
	public void WeaponManagerCreatesWeaponsFromMetaAndReusesDestroyedOnes()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(false);
		WeaponManager arms = new WeaponManager(game, new Arms());
		MetaWeapon meta = MetaManager.getinstance().CreateMetaWeapon(0);
		Weapon weapon = arms.CreateWeapon(meta);
		// The weapon keeps the very meta object it was created from.
		Assert.Same(meta, weapon.metaInfo);
		Assert.Equal(1, arms.GetNbActiveById(0));

		// DestroyWeapon puts the weapon in the factory cache under id 0, and the next CreateWeapon
		// for that id hands back the same object with the new meta.
		arms.DestroyWeapon(weapon);
		Assert.Equal(0, arms.numActive);
		Assert.Equal(1, arms.factoryCache.GetNbInCacheById(0));
		Assert.Same(weapon, arms.CreateWeapon(MetaManager.getinstance().CreateMetaWeapon(0)));
	}

	/// <summary>
	/// A minimal level whose action layer holds two switches of the ally event team at x 240 and
	/// 300: door is destroyable and bell is not, and each carries a message.
	/// </summary>
	const string SwitchLevel = "<Level levelEventId=\"com.starterkit.levelEvent.LevelEvent1\"><startPos hero1=\"240~260\" cameraPos=\"370~315~850\" cameraBounds=\"-500000~530000~-46080~80\"/>"
		+ "<Layer Name=\"LayerAction1\" z=\"0\" bDrawable=\"true\" bActionLayer=\"true\" compression=\"1\" levelPartWidth=\"256\" levelPartHeight=\"256\" fxVisual=\"\" enemyVisual=\"\"><Visual dynamicVisual=\"\"/><Collision/><EventSwitch>"
		+ "<Switch x=\"240\" y=\"100\" nRayon=\"20\" name=\"door\" nTeam=\"ALLY_EVENT_TEAM\" message=\"open\" destroyable=\"true\"/>"
		+ "<Switch x=\"300\" y=\"100\" nRayon=\"20\" name=\"bell\" nTeam=\"ALLY_EVENT_TEAM\" message=\"ring\" destroyable=\"false\"/></EventSwitch></Layer></Level>";

	[Fact]
	public void LevelSwitchesJoinTheirTeamAndSendTheirMessageWhenHit()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(false);
		// The first Level node becomes a meta level, loaded with the same LevelLoaded callback the
		// game itself uses.
		XML xml = (XML)new XMLParser().Parse(SwitchLevel).GetNodeList("Level")[0];
		game.LoadLevel(MetaManager.getinstance().CreateMetaLevel(xml, game), new Callback((Action)SK_Main.getInstance().LevelLoaded), null);
		host.Frames(2);
		CircleArray events = Team(game, game.teamFactory.ALLY_EVENT_TEAM);
		Assert.Equal(2, game.gameEventManager.numActive);
		Assert.Equal(2, events.length);
		// The team's circles come in the order the switches appear in the XML.
		GameEventSwitch door = (GameEventSwitch)events.vectorArray[0], bell = (GameEventSwitch)events.vectorArray[1];
		Assert.Equal(240f, door.x);

		// Hitting a switch prints its message; the destroyable door then leaves both the event
		// manager and the team, so the bell moves to the first slot.
		Assert.Contains("Msg refceived : open", Launch.Printed(() => door.OnHit(null, null)));
		Assert.Contains("Msg refceived : ring", Launch.Printed(() => bell.OnHit(null, null)));
		Assert.Equal(1, game.gameEventManager.numActive);
		Assert.Same(bell, events.vectorArray[0]);
		Assert.Equal(1, events.length);
	}

	[Fact]
	public void DebugScreenSlidesInWithGameTreeAndOutAgain()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(true);
		// The debug screen starts at x -350 and slides to 0 within 60 frames, ending idle.
		FlashScreen debug = ScreenManager.getinstance().ShowScreen(ScreenFactory.DEBUG_SCREEN);
		Assert.IsType<DebugScreen>(debug);
		Assert.Equal(-350f, debug.visual.x);
		host.Frames(60);
		Assert.Equal(FlashScreen.STATE_IDLE, debug.state);
		Assert.Equal(0f, debug.visual.x);

		// GetTree builds the game's debug tree, whose visual hangs under the debug screen's
		// visual.
		DebugTree tree = GameTree.GetTree(game);
		Assert.Same(debug.visual, tree.getvisual().parent);
		Assert.Equal(new[] { "Logical Managers", "Visual", "Misc.", "Stats.", "Time Profiler" }, Names(tree));
		// The screen entry shows the number of active screens before the slash.
		Assert.Contains("Screen (" + ScreenManager.getinstance().numActive + "/0)", Names(tree.GetChildAt(0)));
		Assert.Contains("FPS : 60", Names(tree.GetChildAt(2)));
		// The stats node has one child per stats group.
		Assert.Equal(StatsGroup.getallStatsGroup().length, tree.GetChildAt(3).numChild);

		// Opening the stats node pushes the node below it down by 15 per child, the height of one
		// row.
		float below = tree.GetChildAt(4).getvisual().y;
		tree.GetChildAt(3).Open();
		Assert.Equal(below + 15 * tree.GetChildAt(3).numChild, tree.GetChildAt(4).getvisual().y);

		// Closing slides the screen out; 60 frames later it is gone and the tree's visual is
		// detached.
		ScreenManager.getinstance().CloseScreen(debug);
		host.Frames(60);
		Assert.Equal(0, ScreenManager.getinstance().GetNbActiveById(ScreenFactory.DEBUG_SCREEN));
		Assert.Null(tree.getvisual().parent);
	}

	/// <summary>
	/// The names of a node's direct children, in order.
	/// </summary>
	static string[] Names(DebugTree t)
	{
		string[] names = new string[t.numChild];
		for (int i = 0; i < names.Length; i++) names[i] = t.GetChildAt(i).name;
		return names;
	}

	[Fact]
	public void EldemexMiniLogoLinksToTheSiteAndClosesWithoutItsSponsorClip()
	{
		if (Launch.Elsewhere(this)) return;
		Started(false);
		SK_Main main = SK_Main.getInstance();
		// A separate screen manager on the LogoScreens factory, so the mini logo is shown by its
		// own id beside the game's screens.
		ScreenManager screens = new ScreenManager(main, main, new LogoScreens(), main.game);
		FlashScreen logo = screens.ShowScreen(LogoScreens.MINI_LOGO);
		Assert.IsType<EldemexMiniLogo>(logo);
		Assert.Equal(FlashScreen.STATE_IDLE, logo.state);
		// Touching the logo's collider prints the link it opens, and one frame later the logo has
		// closed itself.
		Assert.Contains("url: http://www.eldemex.example/", Launch.Printed(() => ColliderListener.GetColliderListener(logo.visual).OnTouchDown()));

		host.Frames(1);
		Assert.Equal(0, screens.numActive);
	}

	[Fact]
	public void PrefabManagerUnloadsAndPreloadsFlas()
	{
		if (Launch.Elsewhere(this)) return;
		Started(false);
		PrefabManager prefabs = PrefabManager.getInstance();
		// After Started the first fla is loaded and each listed fla has its master copy.
		Assert.True(prefabs.metaFlasToLoaded[0]);
		Assert.NotNull(Master("RS_AllVisual"));
		Assert.NotNull(Master("RS_Interfaces"));

		// A name that matches no fla changes nothing, so the second fla stays loaded while the
		// first is emptied.
		prefabs.Unload(new UnityScript.Lang.Array(new object[] { "RS_AllVisual", "nothing" }));
		Assert.Null(prefabs.metaFlas[0]);
		Assert.False(prefabs.metaFlasToLoaded[0]);
		Assert.True(prefabs.metaFlasToLoaded[1]);
		Assert.Null(Master("RS_AllVisual"));

		// Preload puts the fla back in slot 0 and brings back its master.
		prefabs.Preload(new UnityScript.Lang.Array(new object[] { "RS_AllVisual" }));
		Assert.Equal("RS_AllVisual", prefabs.metaFlas[0].docName);
		Assert.NotNull(Master("RS_AllVisual"));

		// UnloadAll clears both masters by the next frame; a tap on the story and 150 frames then
		// load the second fla again and show story page two.
		prefabs.UnloadAll();
		host.Frames(1);
		Assert.Null(Master("RS_AllVisual"));
		Assert.Null(Master("RS_Interfaces"));
		Assert.False(prefabs.metaFlasToLoaded[1]);
		host.Frames(1);
		Assert.True(host.Tap("cancelBtn"));
		host.Frames(150);
		Assert.True(prefabs.metaFlasToLoaded[1]);
		Assert.Contains("story2", host.Show());
	}

	// The inactive copy of a fla's packed sprite that PrefabManager keeps while the fla is loaded.
	static GameObject Master(string fla)
	{
		// A master is the inactive clone named after the fla; active clones with that name are
		// passed over.
		foreach (GameObject g in PlayerLoop.objects)
			if (g.name == fla + "(Clone)" && !g.active) return g;
		return null;
	}

	[Fact]
	public void StoreKitPurchaseEndsUnpaidInTheFailureCallback()
	{
		if (Launch.Elsewhere(this)) return;
		// Starts the player loop afresh, so the ticks below run this kit's queued answers and
		// nothing left by an earlier run.
		PlayerLoop.Reset();
		Prime31StoreKit kit = new Prime31StoreKit();
		int[] n = new int[2];
		kit.setonPurchaseCallback(Count(n, 0));
		kit.setonPurchaseCallbackError(Count(n, 1));

		// Both items are asked for before any tick: the printed request names the first item's
		// product and not the second's, and the two ticks end in one failure callback and no
		// purchase callback.
		string asked = Launch.Printed(() => { kit.ShowItem(MetaInAppEnum.META_IN_APP_1); kit.ShowItem(MetaInAppEnum.META_IN_APP_2); PlayerLoop.Tick(); PlayerLoop.Tick(); });
		Assert.Contains("requestProductData com.evretor.rocketsanta.moneypack1", asked);
		Assert.DoesNotContain("moneypack2", asked);
		Assert.Equal(new[] { 0, 1 }, n);
		Assert.False(kit.IsLastItemPurchased(MetaInAppEnum.META_IN_APP_1));

		// Asking again once the first request is answered runs the failure callback a second time.
		kit.ShowItem(MetaInAppEnum.META_IN_APP_2);
		PlayerLoop.Tick();
		PlayerLoop.Tick();
		Assert.Equal(new[] { 0, 2 }, n);
	}

	[Fact]
	public void AmazonBuildPurchaseEndsUnpaidInTheGamesFailureMessage()
	{
		if (Launch.Elsewhere(this)) return;
		// With this build the startup prints one item data request listing all three money packs.
		string started = Launch.Printed(() => Started(false, "amazon"));
		Assert.Contains("initiateItemDataRequest com.evretor.rocketsanta.moneypack0,com.evretor.rocketsanta.moneypack1,com.evretor.rocketsanta.moneypack2", started);
		Prime31AmazonIAP iap = (Prime31AmazonIAP)ExternalAPIManager.getPremiumAPI();
		int cash = SK_GameProgress.getGameProgess().metaHeroProgress.cash;

		// The purchase request is printed; within two frames the question screen is up, the item
		// is not bought and cash is unchanged.
		Assert.Contains("initiatePurchaseRequest com.evretor.rocketsanta.moneypack0", Launch.Printed(() => { iap.ShowItem(MetaInAppEnum.META_IN_APP_0); host.Frames(2); }));
		Assert.Equal(1, ScreenManager.getinstance().GetNbActiveById(SK_ScreenFactory.ID_QUESTION_SCREEN));
		Assert.False(iap.IsLastItemPurchased(MetaInAppEnum.META_IN_APP_0));
		Assert.Equal(cash, SK_GameProgress.getGameProgess().metaHeroProgress.cash);
	}

	[Fact]
	public void GameCircleSignsInOnTheServiceEventAndSendsScores()
	{
		if (Launch.Elsewhere(this)) return;
		PlayerLoop.Reset();
		Prime31GameCircleAPI circle = new Prime31GameCircleAPI();
		int[] n = new int[2];

		// Connect prints the plug-in init and stores the first-launch flag as "false", but the
		// player is not logged in until the service event.
		string asked = Launch.Printed(() => circle.Connect(null, Count(n, 0), Count(n, 1)));
		Assert.Contains("plugin: GameCircle.init", asked);
		Assert.Equal("false", PlayerPrefs.GetString("GameCircleFirstLaunch"));
		Assert.False(circle.getloggedIn());
		// A sync failure and two service-ready events leave each of the two callbacks called once,
		// and the player logged in.
		GameCircleManager.onSynchronizeFailureEvent("offline");
		GameCircleManager.serviceReadyEvent();
		GameCircleManager.serviceReadyEvent();
		Assert.Equal(new[] { 1, 1 }, n);
		Assert.True(circle.getloggedIn());

		// The score and the leaderboard overlay go to the plug-in under the scoreboard's own name.
		asked = Launch.Printed(() => { circle.SendScore(1200, null, MetaInAppEnum.META_SCOREBOARD); circle.ShowHighscore(MetaInAppEnum.META_SCOREBOARD); });
		Assert.Contains("plugin: GameCircle.submitScore gamecirclehighscore 1200", asked);
		Assert.Contains("plugin: GameCircle.showLeaderboardsOverlay", asked);
	}

	[Fact]
	public void GUITextColorTintsItsTextOnStart()
	{
		if (Launch.Elsewhere(this)) return;
		PlayerLoop.Reset();
		GameObject g = new GameObject("label");
		GUIText text = g.AddComponent<GUIText>();
		// The tint is set before the first tick, so the material stays white until the component's
		// Start runs.
		g.AddComponent<GUITextColor>().TextColor = new Color(1, 0, 0, 1);
		Assert.Equal(Color.white, text.material.color);
		PlayerLoop.Tick();
		Assert.Equal(new Color(1, 0, 0, 1), text.material.color);
	}

	[Fact]
	public void AllSoundsInitMakesEverySoundPlayingItsOwnClip()
	{
		if (Launch.Elsewhere(this)) return;
		PlayerLoop.Reset();
		// Registers a clip for each sound type under Sfx/, named after its type, so every loaded
		// clip can be traced to the sound that asked for it.
		foreach (Type t in typeof(SK_Main).Assembly.GetTypes())
			if (t.Name.StartsWith("SFX_") || t.Name.StartsWith("MUSIC_"))
				Resources.Register("Sfx/" + t.Name, () => new AudioClip(t.Name, 1f));
		AllSounds.Init();

		// Every sound and every music plays the clip registered for its own type.
		foreach (Sound[] sounds in new[] { AllSounds.ALL_SOUNDS, AllSounds.ALL_MUSICS })
			foreach (Sound s in sounds)
				Assert.Equal(s.GetType().Name, s.play(0, 0, null).audioSource.clip.name);
	}

	[Fact]
	public void PreloaderSpecimenCentresItsArtAndFillsTheBarWithTheProgress()
	{
		if (Launch.Elsewhere(this)) return;
		PlayerLoop.Reset();
		// At 800 by 480, centring the 1024 by 768 art gives (800-1024)/2 = -112 and (480-768)/2 =
		// -144.
		Screen.width = 800;
		Screen.height = 480;
		GameObject g = new GameObject("Preloader");
		Preloader preloader = g.AddComponent<Preloader>();
		preloader.camToDestroy = new Camera[0];
		preloader.camToActivate = new[] { new GameObject("cam").AddComponent<Camera>() };
		PreloaderSpecimen view = g.AddComponent<PreloaderSpecimen>();
		view.front = g.AddComponent<GUITexture>();
		view.front.pixelInset = new Rect(0, 0, 1024, 768);
		view.slider = g.AddComponent<GUITexture>();
		// The bar moves by the same offset, 367-112 = 255 and 100-144 = -44, and its width becomes
		// the progress times its 290 pixels.
		view.slider.pixelInset = new Rect(367, 100, 290, 20);
		view.preloader = preloader;

		// Forty ticks let the preloader start loading, so its progress is above zero.
		for (int i = 0; i < 40; i++) PlayerLoop.Tick();
		Assert.Equal(new Rect(-112, -144, 1024, 768), view.front.pixelInset);
		Assert.Equal(255f, view.slider.pixelInset.x);
		Assert.Equal(-44f, view.slider.pixelInset.y);
		Assert.True(preloader.GetPrct() > 0);
		Assert.Equal(preloader.GetPrct() * 290, view.slider.pixelInset.width, 3);
	}

	class Prefabs400 : PrefabManager400Prefab
	{
		/// <summary>
		/// Runs PreloadFrame, then Init, so the test can load the listed flas without stepping
		/// frames.
		/// </summary>
		public void Open() { PreloadFrame(); Init(); }
	}

	[Fact]
	public void PrefabManager400PrefabCountsOnePrefabPerTextureOfTheShippedSymbolFiles()
	{
		if (Launch.Elsewhere(this)) return;
		host = new GameHost("--prefs", Path.GetTempFileName());
		Prefabs400 p = new GameObject("FlashManager").AddComponent<Prefabs400>();
		p.metaFlasToLoad = new[] { "RS_AllVisual", "RS_Interfaces" };
		p.Open();

		// Two symbol files with one texture each give two prefabs, so the second fla's prefabs
		// start at index 1.
		Assert.Equal(2, p.numPrefabs);
		Assert.Equal(0, p.metaFlas[0].indexOffset);
		Assert.Equal(1, p.metaFlas[1].indexOffset);
	}

	[Fact]
	public void ASoundPlayedAgainAfterItStoppedIsDestroyedWhenItEnds()
	{
		if (Launch.Elsewhere(this)) return;
		Started(false);
		Jukebox jukebox = Jukebox.getinstance();
		// The sound is stopped and played again, and Play answers true.
		Sound2D sound = jukebox.PlaySound(SK_SfxFactory.ID_SFX_GET_MONEY);
		// The sound count while this one plays; after it ends the jukebox holds one fewer.
		float playing = jukebox.GetNbSounds();
		sound.Stop();
		Assert.True(sound.Play());

		host.Frames(70);
		Assert.False(sound.isPlaying);
		Assert.Equal(playing - 1, jukebox.GetNbSounds());
	}

	[Fact]
	public void AFreezeGivesBackTheSpeedItFoundWhateverTheSpeedModifier()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(false);
		SpeedManager speed = new SpeedManager();
		// With a modifier of 2, freezing at 0.1 gives 0.1*2 = 0.2, and ten updates past the
		// 4-frame freeze give back 2; the second round checks the speed given back is still 2 and
		// not the frozen one.
		speed.SetModSpeed(2);
		for (int freeze = 0; freeze < 2; freeze++)
		{
			speed.FreezeSpeedForXFrames(game, 0.1f, 4, 1000, 1000, null);
			Assert.Equal(0.2f, speed.GetSpeed(), 3);
			for (int i = 0; i < 10; i++) speed.Update(game);
			Assert.Equal(2f, speed.GetSpeed());
		}
	}

	[Fact]
	public void GameTreeShowsTheUpdatesCountedInEachSecondAsFps()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(true);
		DebugTree misc = GameTree.GetTree(game).GetChildAt(2);
		// One GameTree.Update every 3 frames is 20 updates a second at the 60 frames a second the
		// tree reported earlier.
		for (int i = 0; i < 75; i++)
		{
			GameTree.Update(game);
			host.Frames(3);
		}
		GameTree.Update(game);
		Assert.Contains("FPS : 20", Names(misc));
	}

	[Fact]
	public void TimeProfilerListsEachProfileOfAFrameWithItsElapsedTime()
	{
		if (Launch.Elsewhere(this)) return;
		Game game = Started(false);
		// Both flags are set so the tree carries the time profiler.
		VersionInfo.debugVersion = VersionInfo.canProfileTime = true;
		GameTree.GetTree(game);
		TimeProfiler profiler = TimeProfiler.instance;
		// Elapsed is read from the same flash timer as the profiler, so the first profile shows
		// exactly the six frames' time and the empty one shows 0.
		int start = FlashUtils.getTimerFlash();
		profiler.StartProfile("level");
		host.Frames(6);
		profiler.StopProfile();
		int elapsed = FlashUtils.getTimerFlash() - start;
		profiler.StartProfile("screens");
		profiler.StopProfile();

		Assert.True(elapsed > 0);
		// Each profile of the frame is a child of the profiler node, named "name : ms".
		Assert.Equal(new[] { "level : " + elapsed, "screens : 0" }, Names(GameTree.msChild));
	}

	[Fact]
	public void TextsMissingFromALanguageAreAnsweredAsAbsentInsteadOfFailing()
	{
		if (Launch.Elsewhere(this)) return;
		Started(false);
		TextFactory texts = TextFactory.getinstance();
		// After the call both English and French read "Heure(s)", while the Spanish table still
		// has no entry for the id.
		texts.ReplaceTextFromIdOnAllLang("Hour", "Heure", TextFactory.ID_HOUR);
		Assert.Equal("Heure(s)", texts.LANGUAGE_EN.GetText(TextFactory.ID_HOUR));
		Assert.Equal("Heure(s)", texts.LANGUAGE_FR.GetText(TextFactory.ID_HOUR));
		Assert.False(texts.LANGUAGE_ES.HaveText(TextFactory.ID_HOUR));

		// In Chinese, a text the table has answers as is, and a missing one answers null.
		texts.language = texts.LANGUAGE_CN;
		Assert.Equal("1st", texts.GetMsg(TextFactory.ID_RANK_1ST));
		Assert.Null(texts.GetMsg(TextFactory.ID_FB_REWARD_GIVEN_SUCCESS));
		Assert.Null(texts.GetMsg(SK_TextFactory.ID_CASH));
	}

	[Fact]
	public void ALineCollisionTakesItsSideFromTheLineAndNotFromWhereItIsInTheWorld()
	{
		if (Launch.Elsewhere(this)) return;
		Started(false);
		float[] sens = new float[4];
		for (int i = 0; i < 4; i++)
		{
			// i 0 and 1 put the line at x 0, i 2 and 3 at x 1000; even i moves right by 5, odd i
			// left by 5.
			float x = (i / 2) * 1000, vx = (i % 2 == 0) ? 5 : -5;
			Line floor = PhysicManager.getinstance().CreateLine(x - 100, x + 100, 0, 0, false, false);
			Actor ball = new Actor();
			ball.SetRayon(10);
			ball.px = x;
			ball.py = -20;
			ball.vx = vx;
			ball.vy = 15;
			// The point passed is the ball after two thirds of its horizontal step, just above the
			// line.
			sens[i] = EquationVecto.GetObjCollision(floor, new Point(x + vx / 1.5f, -10), ball, 1, null).sens;
		}
		// The side's sign follows the direction of travel, and the same motion gives the same side
		// at x 0 and x 1000.
		Assert.True(sens[0] > 0);
		Assert.True(sens[1] < 0);
		Assert.Equal(sens[0], sens[2], 3);
		Assert.Equal(sens[1], sens[3], 3);
	}
}
