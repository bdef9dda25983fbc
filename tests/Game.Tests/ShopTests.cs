/*
 * Each fact builds a prefs file, mostly through Save and Prefs, then plays ToShop or its tail in
 * one launch. It checks the printed screens, the plugin and sound lines and the save file written
 * back. Save puts its cash, plays, bought and passed arguments at fixed places in the save string,
 * so one helper sets up rich, poor, paying and returning players. Two facts reach the game by
 * reflection: one arms the shop's interstitial, one raises the store's success event.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

// The shop, the in-app packs, the Facebook reward, ads, analytics and saving across runs (ref/jobs.md J20-J24, J28-J31),
// each driven from the start through the host: intro, title, one run, game over, retry to the shop. The run, tilted to the side,
// meets no coin: the first checkpoint's $25 is all it earns.
public class ShopTests
{
	/// <summary>
	/// Ends with "; " so each fact appends its own commands straight after it.
	/// </summary>
	const string ToShop = "frames 200; tap cancelBtn; frames 100; tap cancelBtn; frames 100; tap startBtn; frames 100; tilt 1; tap 400 240; frames 700; "
		+ "tilt 0; tap retryBtn; frames 5; tap retryBtn; frames 60; ";

	// A save in the game's own format (ref/host.md section 6): the 4 starting items owned and equipped, no upgrade.
	static string Save(int cash, int plays = 3, int bought = 0, int passed = 0)
	{
		// plays is the fourth stat and bought the seventh; cash opens the part after the last "~"
		// and passed is its third value, so Save(100) gives "...~100[MH]0[MH]0[MH]0...".
		return "1~EN~1~1~0~100~100~*0[STATG]0[STATG]0[STATG]" + plays + "[STATG]0[STATG]0[STATG]" + bought + "[STATG]0[STATG]0~"
			+ cash + "[MH]0[MH]" + passed + "[MH]0[MH]5[MH]10[MH]15[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]5[MH]10[MH]15";
	}

	static string Prefs(string save)
	{
		string path = Player.NewPrefs();
		// The whole prefs file is "Game", a tab, the save and a newline, the layout the Saved
		// checks compare against.
		File.WriteAllText(path, "Game\t" + save + "\n");
		return path;
	}

	static string Saved(string prefs) { return File.ReadAllText(prefs); }

	/// <summary>
	/// Escape makes the part literal, so "$", "[" and "+" count as plain text.
	/// </summary>
	static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

	[Fact]
	public void AnUpgradeTileShowsItsNameAndBuyMarkerThenBuysOnTheSecondTapUntilItIsNotAffordable()
	{
		// 100 in the save plus the run's 25 shows as $125 in the shop.
		string prefs = Prefs(Save(100));
		// The first tap selects the tile, the second buys it, and the third, on a tile now too
		// dear, only selects it.
		string output = Launch.Play(ToShop + "tap upgrade0; show; tap upgrade0; frames 5; show; tap upgrade0; show", "--prefs", prefs);

		string first = Player.Shown(output, 1), bought = Player.Shown(output, 2), poor = Player.Shown(output, 3);
		Assert.Contains("descTxt TextField 20,540 \"Fuel Tank: More fuel, for longer flight !\"", first);
		Assert.Contains("buyMc MovieClip(BLANK) f1 160,40", first);
		Assert.Contains("Space Cash : $125", first);
		// 125 less the 25 spent leaves 100, while the next level costs $150, more than that.
		Assert.Contains("Space Cash : $100", bought);
		Assert.Matches("upgrade0 ButtonSelect\\(BTN_UPGRADEMETER\\) f9 [^\n]*\n[^\n]*\n\\s+meter0 MovieClip\\(METER\\) f2", bought);
		Assert.Contains("costTxt TextField 0,0 \"$150\"", bought);
		Assert.Equal(1, Count(output, "sound: play SFX_BUY"));
		Assert.DoesNotContain("buyMc", poor);
		Assert.Contains("Fuel Tank", poor);
		// The save holds cash 100, and a 1 right after the first 5, 10, 15 run where Save wrote 0.
		Assert.Matches("~100\\[MH\\][0-9]+\\[MH\\]0\\[MH\\]0\\[MH\\]5\\[MH\\]10\\[MH\\]15\\[MH\\]1\\[MH\\]0\\[", Saved(prefs));
	}

	[Fact]
	public void ItemTilesBuyAndEquipGearThatTheNextRunWears()
	{
		// 1000 plus the run's 25 gives 1025 in the shop.
		string prefs = Prefs(Save(1000));
		// item1 and item16 are tapped twice each and bought; item7 once, only selected; item0 is
		// selected, tapped again, then cancel starts a run and a tap fires.
		string output = Launch.Play(ToShop + "tap item1; tap item1; tap item16; tap item16; tap item7; show; tap item0; show; tap item0; "
			+ "tap cancelBtn; frames 100; tap 400 240; frames 5; show", "--prefs", prefs);

		string shop = Player.Shown(output, 1), equip = Player.Shown(output, 2), run = Player.Shown(output, 3);
		// The two purchases take 300 from 1025, leaving 725, which the next run and the save keep.
		Assert.Contains("Space Cash : $725", shop);
		Assert.Equal(2, Count(output, "sound: play SFX_BUY"));
		Assert.Matches("item7 ButtonSelect\\(BTN_UPGRADE\\) f9 ", shop);
		Assert.Contains("descTxt TextField 20,540 \"Jet Pack", shop);
		Assert.Matches("item0 [^\n]*\n\\s+allIcons [^\n]*\n\\s+equipMc ", equip);
		Assert.Contains("head MovieClip(SANTA_SUIT) f1", run);
		Assert.Contains("instance FX_CANON f2", run);
		Assert.Contains("Space Cash : $725", run);
		Assert.Contains("~725[MH]", Saved(prefs));
		// The first gear run now ends in 16 where Save wrote 15, and the save ends with 1 and 16
		// after the last run.
		Assert.Contains("[MH]0[MH]5[MH]10[MH]16[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]5[MH]10[MH]15[MH]1[MH]16", Saved(prefs));
	}

	[Fact]
	public void TheShopsMoreMoneyOpensTheInAppScreenAndItsGoButtonSavesAndStartsTheNextRun()
	{
		// A path with no file behind it, so the game starts from no save.
		string prefs = Player.NewPrefs();
		string output = Launch.Play(ToShop + "tap moreMoneyBtn; frames 60; show; tap cancelBtn; frames 60; tap cancelBtn; frames 100; show", "--prefs", prefs);

		Assert.Contains("screen InAppScreen idle", Player.Shown(output, 1));
		string run = Player.Shown(output, 2);
		Assert.Contains("canonMeter MovieClip(CANON_METER)", run);
		Assert.DoesNotContain("ShopScreen", run);
		// One SantaLaunched event for the ToShop run and one for the run the go button starts.
		Assert.Equal(2, Count(output, "plugin: FlurryAndroid.logEvent SantaLaunched"));
		Assert.Contains("[STATG]1[STATG]", Saved(prefs));
	}

	[Fact]
	public void APackAsksTheStoreWhoseUnpaidAnswerShowsTheErrorBoxAndBringsThePacksBack()
	{
		// In the in-app screen upgrade0 is a pack tile; no success event is raised, and the error
		// box follows the purchase request.
		string output = Launch.Play(ToShop + "tap moreMoneyBtn; frames 60; tap upgrade0; show; frames 60; tap ok; frames 60; show", "--prefs", Prefs(Save(100)));

		Assert.Contains("plugin: IABAndroid.purchaseProduct com.evretor.googleplay.rocketsanta.moneypack00", output);
		Assert.Contains("desc TextField 40,200 \"Oops! Something went wrong, are you connected to Internet?\"", Player.Shown(output, 1));
		string after = Player.Shown(output, 2);
		Assert.DoesNotContain("QuestionBoxScreen", after);
		Assert.Contains("upgrade0 ButtonSelect(BTN_INAPP) f2 40,137 clickable", after);
		// Cash stays at 125 since nothing was paid.
		Assert.Contains("Space Cash : $125", after);
	}

	[Fact]
	public void APaidPackAddsItsCashThanksRemovesTheBannerAndSaves()
	{
		string prefs = Prefs(Save(100));
		Launch launch = new Launch("--prefs", prefs);
		// A one-frame hold on upgrade1 asks for a pack; the Launch stays open so the store's
		// success event can be raised on it after.
		string output = launch.Run(ToShop + "tap moreMoneyBtn; frames 60; hold upgrade1 1");
		// Lines printed while raising are added to output, where the banner removal is searched.
		output += launch.Raise("IABAndroidManager", "purchaseSucceededEvent", "com.evretor.googleplay.rocketsanta.moneypack01");
		string shown = launch.Run("show");

		Assert.Contains("desc TextField 40,200 \"Transaction Successful! Thanks !\"", shown);
		// 125 plus the pack's 10000 gives 10125.
		Assert.Contains("Space Cash : $10125", shown);
		Assert.Contains("plugin: AdMobAndroid.destroyBanner", output);
		// The bought stat now reads 1, and the cash 10125.
		Assert.Contains("[STATG]0[STATG]1[STATG]0~10125[MH]", Saved(prefs));
	}

	[Fact]
	public void TheFacebookTileGivesCashOnceOpensThePageAndTheShopDropsForFree()
	{
		string prefs = Prefs(Save(100));
		string output = Launch.Play(ToShop + "tap moreMoneyBtn; frames 60; tap facebookMc; frames 10; show; tap cancelBtn; frames 60; show", "--prefs", prefs);

		Assert.Contains("url: http://www.facebook.com/pages/Example-Games/000000000000000", output);
		string inApp = Player.Shown(output, 1);
		// The reward adds 1000: 125 becomes 1125.
		Assert.Contains("Space Cash : $1125", inApp);
		Assert.DoesNotContain("facebookMc", inApp);
		// With the reward tile gone the first pack sits at y 200, against 137 while the tile is
		// shown.
		Assert.Contains("upgrade0 ButtonSelect(BTN_INAPP) f2 40,200", inApp);
		string shop = Player.Shown(output, 2);
		Assert.Contains("moreMoney MovieClip(BLANK) f1 0,-4", shop);
		Assert.DoesNotContain("forFree", shop);
		// The stat fourth from the end now reads 1, with cash 1125.
		Assert.Contains("[STATG]1[STATG]0[STATG]0[STATG]0~1125[MH]", Saved(prefs));
	}

	[Fact]
	public void TheBannerShowsAtStartAndRefreshesInTheShopAndTheInterstitialComesOnLeavingAfterThreePlays()
	{
		// The shop arms the interstitial on a coin toss (UnityEngine.Random.value, not a generator of the program's own): the test
		// sets the toss's outcome, the armed one, on the shop it reaches.
		Launch launch = new Launch("--prefs", Prefs(Save(0)));
		// TrimEnd drops the trailing "; " so the script ends on its last command, and the shop can
		// be changed before it is left.
		string output = launch.Run(ToShop.TrimEnd(' ', ';'));
		dynamic screens = launch.Type("ScreenManager").GetMethod("getinstance").Invoke(null, null);
		// The shop is found by its type name among the screen manager's active objects, skipping
		// empty slots.
		object shop = ((object[])screens.activeFactoryObjects).First(s => s != null && s.GetType().Name == "ShopScreen");
		shop.GetType().GetField("_chartBoostShown", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(shop, true);
		output += launch.Run("tap cancelBtn; frames 10");

		// IndexOf gives -1 for a missing line; the assert wants banner, then refresh, then
		// interstitial, and prints the output otherwise.
		int banner = output.IndexOf("plugin: AdMobAndroid.createBanner smartBanner TopCenter"), refresh = output.IndexOf("plugin: AdMobAndroid.refreshAd");
		Assert.True(banner >= 0 && banner < refresh && refresh < output.IndexOf("plugin: ChartBoostAndroid.showInterstitial"), output);
	}

	[Fact]
	public void FlurryRecordsTheSessionLaunchesAndMoreGamesClicks()
	{
		// Taps the title's more games button, plays ToShop from its start tap, taps the shop's
		// more games button, leaves and quits so the session ends.
		string output = Launch.Play("frames 200; tap cancelBtn; frames 100; tap cancelBtn; frames 100; tap moreGamesBtn; "
			+ ToShop.Substring(ToShop.IndexOf("tap startBtn")) + "tap moreGamesBtn; tap cancelBtn; frames 60; quit");

		string[] events = { "onStartSession", "logEvent SessionTime True", "logEvent NumSession False", "logEvent Title MoreGamesClicked False",
			"logEvent SantaLaunched False", "logEvent Shop MoreGamesClicked False", "logEvent SantaLaunched False", "endTimedEvent SessionTime" };
		// Each search starts where the last event was found, so the events must appear in this
		// order and the two SantaLaunched lines must be two lines.
		int at = 0;
		foreach (string e in events)
		{
			at = output.IndexOf(e, at);
			Assert.True(at >= 0, e);
		}
		// The more games page opens once from the title and once from the shop.
		Assert.Equal(2, Count(output, "url: http://games.example/apps/googleplay/rocketsanta"));
	}

	[Fact]
	public void ASecondStartFindsTheFirstOnesCashUpgradesGearOptionsAndStats()
	{
		string prefs = Prefs(Save(1000, passed: 1));
		// First start: turns the music off at the title, plays to the shop, buys upgrade0 and
		// item1, then leaves and quits.
		Launch.Play("frames 200; tap cancelBtn; frames 100; tap cancelBtn; frames 100; tap musicBtn; " + ToShop.Substring(ToShop.IndexOf("tap startBtn"))
			+ "tap upgrade0; tap upgrade0; tap item1; tap item1; tap cancelBtn; frames 60; quit", "--prefs", prefs);
		string first = Saved(prefs);
		string output = Launch.Play("frames 200; tap cancelBtn; frames 100; tap cancelBtn; frames 100; show; " + ToShop.Substring(ToShop.IndexOf("tap startBtn"))
			+ "show; tap cancelBtn; frames 60", "--prefs", prefs);

		// 1025 less 75 spent leaves 950; the field after cash, 0 in Save, is now non-zero, and the
		// field after passed's 1 now reads 1.
		Assert.Matches("~950\\[MH\\][1-9][0-9]*\\[MH\\]1\\[MH\\]1\\[MH\\]", first);
		// The third field, 1 in Save, is 0 once the music is off.
		Assert.StartsWith("Game\t1~EN~0~1~", first);
		Assert.Contains("musicCancel", Player.Shown(output, 1));
		string shop = Player.Shown(output, 2);
		// 950 plus this run's 25.
		Assert.Contains("Space Cash : $975", shop);
		Assert.Contains("costTxt TextField 0,0 \"$150\"", shop);
		Assert.Matches("item1 [^\n]*\n\\s+allIcons [^\n]*\n\\s+equippedMc ", shop);
		string second = Saved(prefs);
		// plays went from Save's 3 to 5 over the two starts.
		Assert.Contains("*0[STATG]0[STATG]0[STATG]5[STATG]", second);
		Assert.EndsWith("[MH]1[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]5[MH]10[MH]15[MH]1\n", second);
	}

	[Fact]
	public void NoAdsAfterAPurchaseNorOnTheNookBuildWhichSellsNoPacks()
	{
		// bought 1 makes a paying player.
		string bought = Launch.Play(ToShop + "tap cancelBtn; frames 10", "--prefs", Prefs(Save(0, bought: 1)));
		Assert.DoesNotContain("AdMobAndroid.init", bought);
		Assert.DoesNotContain("createBanner", bought);
		Assert.DoesNotContain("showInterstitial", bought);
		Assert.Contains("plugin: AdMobAndroid.destroyBanner", bought);

		// Options after the prefs pass straight through; "--build nook" selects the build without
		// packs.
		string nook = Launch.Play(ToShop + "show; tap cancelBtn; frames 10", "--prefs", Prefs(Save(0)), "--build", "nook");
		Assert.Contains("screen ShopScreen idle", Player.Shown(nook, 1));
		Assert.DoesNotContain("moreMoneyBtn", Player.Shown(nook, 1));
		Assert.DoesNotContain("AdMob", nook);
		Assert.DoesNotContain("ChartBoost", nook);
	}

	[Fact]
	public void EscapeLeavesTheShopForTheNextRunWithoutSaving()
	{
		string prefs = Prefs(Save(100));
		string output = Launch.Play(ToShop + "tap upgrade0; key Escape; frames 100; show", "--prefs", prefs);

		Assert.Contains("canonMeter MovieClip(CANON_METER)", Player.Shown(output, 1));
		Assert.Equal(2, Count(output, "plugin: FlurryAndroid.logEvent SantaLaunched"));
		// The file is unchanged to the byte, so neither the run's cash nor the tap reached the
		// save.
		Assert.Equal("Game\t" + Save(100) + "\n", Saved(prefs));
	}

	[Theory]
	[InlineData("1~EN~1~1~0~100~100~*[EMPTY]*[EMPTY]", "Incorrect number of files detected")]
	[InlineData("1~EN~0~1~0~100~100~*0~5[MH]0", "ArgumentOutOfRangeException")]
	public void ADamagedSaveIsLoggedAndWrittenBackWithAnEmptyProgress(string save, string error)
	{
		string prefs = Prefs(save);
		// Plays only to the title, where the damaged save is first read.
		string output = Player.Play("frames 200; tap cancelBtn; frames 100; tap cancelBtn; frames 100; show", "--prefs", prefs);

		// Exception names print with their "System." prefix, so the expected text adds it only for
		// those.
		Assert.Contains("error: Conflicted File, file deleted" + (error.EndsWith("Exception") ? "System." : "") + error, output);
		Assert.Contains("screen TitleScreen idle", Player.Shown(output, 1));
		// Everything before the first '*' stays and the progress becomes one "*[EMPTY]":
		// "...~100~*[EMPTY]*[EMPTY]" is written back as "...~100~*[EMPTY]".
		Assert.Equal("Game\t" + save.Substring(0, save.IndexOf('*')) + "*[EMPTY]\n", Saved(prefs));
	}
}
