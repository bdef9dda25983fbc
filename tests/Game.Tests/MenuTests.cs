/*
 * Plays the menus through scripts of taps, keys and frame steps, then checks the printed sounds,
 * plug-in calls and links and the shown screens. Player.Play runs a script outside this process;
 * Launch.Play and new Launch run it in this process with the random draws fixed, and are used for
 * runs of a level or for reaching into the program's types. Title walks the story's two pages to
 * the title screen, and GameOver adds a run played until its end.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Issue #4, menus: the story, the title's options, erase all, the question box, more games, quit and the Back key.
public class MenuTests
{
	/// <summary>
	/// Each tap on the story is followed by the wait for its fade, ending on the idle title.
	/// </summary>
	const string Title = "frames 300; tap cancelBtn; frames 150; tap cancelBtn; frames 150; ";
	/// <summary>
	/// Taps the middle of the 800 by 480 screen once the run starts, then waits long enough for the
	/// run to end.
	/// </summary>
	const string GameOver = Title + "tap startBtn; frames 120; tap 400 240; frames 1500; ";
	const string Saved = "1~EN~1~1~0~100~100~*0[STATG]0[STATG]0[STATG]5[STATG]1[STATG]1[STATG]1[STATG]0[STATG]0"
		+ "~5000[MH]1234[MH]1[MH]2[MH]7[MH]12[MH]17[MH]3[MH]2[MH]1[MH]0[MH]0[MH]4[MH]1[MH]6[MH]11[MH]16[MH]2[MH]7[MH]12[MH]17";

	/// <summary>
	/// Counts literal, non-overlapping matches; Escape keeps brackets and dots literal.
	/// </summary>
	static int Count(string s, string part) { return Regex.Matches(s, Regex.Escape(part)).Count; }

	/// <summary>
	/// FadeGUI from the launch's own load, reached by reflection because its types belong to that
	/// load.
	/// </summary>
	static dynamic Fade(Launch launch) { return launch.Type("FadeGUI").GetMethod("getInstance").Invoke(null, null); }

	[Fact]
	public void TheStoryNextButtonGoesToPageTwoThenToTheTitleThroughWhiteFades()
	{
		Launch launch = new Launch("--prefs", Player.NewPrefs());
		launch.Run("frames 300");
		// Sixteen frames after Next the fade runs, and its blue channel of 1 shows it is white.
		string tap = launch.Run("tap cancelBtn; frames 16");
		Assert.Contains("sound: play SFX_GET_MONEY", tap);
		Assert.True(Fade(launch).getIsFading());
		Assert.Equal(1f, (float)Fade(launch).gui.color.b);
		launch.Run("frames 150");
		Assert.Contains("panel MovieClip(PANEL_STORY) f2", (string)launch.host.Show());
		launch.Run("tap cancelBtn; frames 40");
		Assert.True(Fade(launch).getIsFading());
		launch.Run("frames 100");
		string title = launch.host.Show();
		Assert.Contains("screen TitleScreen idle", title);
		Assert.DoesNotContain("IntroScreen", title);
		Assert.False(Fade(launch).getIsFading());
	}

	[Fact]
	public void ATextTurnedAQuarterClockwiseIsDrawnTurnedAQuarter()
	{
		if (Launch.Elsewhere(this)) return;
		GameHost host = new GameHost("--prefs", Player.NewPrefs());
		host.Frames(300);
		TextField text = new TextField();
		text.text = "+$25";
		text.rotation = 90;
		SymbolManager.getInstance().stage.addChild(text);
		host.Frames(1);

		// A quarter turn clockwise in Flash, whose y points down, is -90 degrees about z: z = -sin
		// 45 and w = cos 45, about 0.7071.
		Quaternion turn = PrefabManager.getInstance().GetPrefabByTextField(text).transform.localRotation;
		Assert.Equal(-0.7071f, turn.z, 0.001f);
		Assert.Equal(0.7071f, turn.w, 0.001f);
	}

	[Fact]
	public void TheStoryIgnoresNextWhileItFades()
	{
		// The second tap falls 4 frames into the fade and is ignored, so the story stops on page
		// two and not past it.
		string output = Player.Play("frames 300; tap cancelBtn; frames 4; tap cancelBtn; frames 150; show");
		Assert.Contains("panel MovieClip(PANEL_STORY) f2", Player.Shown(output, 1));
	}

	[Fact]
	public void TheTitleOptionsMuteAndUnmuteMusicAndSoundsAndShowTheirCrosses()
	{
		// Muting stops the title music and shows both crosses; the more games tap in between logs
		// its event, and unmuting plays the music again.
		string output = Player.Play(Title + "tap musicBtn; frames 5; tap sfxBtn; frames 5; show; tap moreGamesBtn; frames 5; "
			+ "tap musicBtn; tap sfxBtn; frames 5; show; tap moreGamesBtn");
		string muted = Player.Shown(output, 1), unmuted = Player.Shown(output, 2);
		Assert.Matches("> tap musicBtn\nsound: stop MUSIC_SHOP\n", output);
		Assert.Contains("musicCancel", muted);
		Assert.Contains("sfxCancel", muted);
		Assert.Matches("> tap moreGamesBtn\n[^>]*MoreGamesClicked False\n> frames 5\n> tap musicBtn\nsound: play MUSIC_SHOP\n", output);
		Assert.DoesNotContain("Cancel", unmuted);
		Assert.EndsWith("sound: play SFX_GET_MONEY\nplugin: FlurryBinding.endTimedEvent SessionTime\n", output);
	}

	[Fact]
	public void EraseAllAsksThenWipesTheProgressKeepsBoughtCashSavesAndFlashes()
	{
		string prefs = Player.NewPrefs();
		// The filled save goes in the prefs file in its tab-separated form before play.
		File.WriteAllText(prefs, "Game\t" + Saved + "\n");
		string output = Player.Play(Title + "tap eraseBtn; frames 30; show; tap no; frames 40; show; tap eraseBtn; frames 30; tap yes; frames 5; show; "
			+ "frames 40; show; tap startBtn; frames 120; show", "--prefs", prefs);
		// Shown 1 is the question box, 2 after No, 3 while Yes closes it, 4 with the flash effect
		// and 5 after starting again.
		string box = Player.Shown(output, 1);
		Assert.Contains("screen QuestionBoxScreen idle", box);
		Assert.Contains("desc TextField 40,200 \"Are you sure you want to delete everything ?  You cannot undo this !\"", box);
		Assert.Contains("yes ButtonSelect", box);
		Assert.Contains("no ButtonSelect", box);
		Assert.DoesNotContain(" ok ", box);
		Assert.DoesNotContain("QuestionBox", Player.Shown(output, 2));
		Assert.Contains("screen QuestionBoxScreen closing", Player.Shown(output, 3));
		Assert.DoesNotContain("FlashFXScreen", Player.Shown(output, 3));
		Assert.Contains("screen FlashFXScreen", Player.Shown(output, 4));
		Assert.Contains("cashTxt TextField 80,20 \"Space Cash : $1,000\"", Player.Shown(output, 5));
		string save = File.ReadAllText(prefs);
		// The rewritten save keeps its header fields but restarts the progress lists, so no hero
		// value from the old save survives.
		Assert.StartsWith("Game\t1~EN~1~1~0~100~100~*0[STATG]0[STATG]0[STATG]0[STATG]0[STATG]0[STATG]1[STATG]0[STATG]0~0[MH]0[MH]0[MH]0[MH]5[MH]10[MH]15[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]5[MH]10[MH]15", save);
		Assert.DoesNotContain("[MH]17", save);
	}

	[Fact]
	public void EraseAllNoLeavesTheSaveAsItWas()
	{
		string prefs = Player.NewPrefs();
		File.WriteAllText(prefs, "Game\t" + Saved + "\n");
		Player.Play(Title + "tap eraseBtn; frames 30; tap no; frames 60", "--prefs", prefs);
		// Answering No leaves the prefs file byte for byte as written.
		Assert.Equal("Game\t" + Saved + "\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void AFailedPurchaseShowsAnOkMessageThatCloses()
	{
		// The purchase in the shop fails, opening a box with ok and no yes or no; ok closes it
		// back to the in-app screen.
		string output = Launch.Play(GameOver + "tap retryBtn; frames 100; tap moreMoneyBtn; frames 60; tap upgrade0; frames 40; show; tap ok; frames 40; show");
		string box = Player.Shown(output, 1);
		Assert.Contains("desc TextField 40,200 \"Oops! Something went wrong, are you connected to Internet?\"", box);
		Assert.Contains("ok ButtonSelect(BTN_OK) f2 180,380 clickable", box);
		Assert.DoesNotContain("yes ", box);
		Assert.DoesNotContain("no ButtonSelect", box);
		Assert.Matches("> tap ok\nsound: play SFX_GET_MONEY\n", output);
		Assert.DoesNotContain("QuestionBox", Player.Shown(output, 2));
		Assert.Contains("screen InAppScreen idle", Player.Shown(output, 2));
	}

	[Fact]
	public void AMessageBoxWithNoAnswerToRunIsAnOkBox()
	{
		Launch launch = new Launch("--prefs", Player.NewPrefs());
		launch.Run(Title.TrimEnd(' ', ';'));
		// ShowMsgBox with null answers gives an ok box, and ok returns to the title.
		launch.Type("SK_Main").GetMethod("ShowMsgBox").Invoke(null, new object[] { 0, null, null, 24, 0 });
		string box = launch.Run("frames 30; show");
		Assert.Contains("ok ButtonSelect", box);
		Assert.DoesNotContain("yes ButtonSelect", box);
		Assert.Contains("screen TitleScreen idle", launch.Run("tap ok; frames 40; show"));
	}

	[Fact]
	public void MoreGamesOpensTheGooglePlayPageFromTitleOptionsShopAndInApp()
	{
		string output = Launch.Play(Title + "tap moreGamesBtn; tap startBtn; frames 120; tap pauseBtn; frames 30; tap moreGamesBtn; tap cancelBtn; frames 30; "
			+ "tap 400 240; frames 1500; tap retryBtn; frames 100; tap moreGamesBtn; tap moreMoneyBtn; frames 60; tap moreGamesBtn");
		// More games on the title, options, shop and in-app screens opens the same page four times
		// and never calls the other builds' plug-in.
		Assert.Equal(4, Count(output, "url: http://games.example/apps/googleplay/rocketsanta"));
		Assert.Contains("plugin: FlurryAndroid.logEvent Title MoreGamesClicked False", output);
		Assert.Contains("plugin: FlurryAndroid.logEvent Options MoreGamesClicked False", output);
		Assert.Contains("plugin: FlurryAndroid.logEvent Shop MoreGamesClicked False", output);
		Assert.DoesNotContain("DGPlugin", output);
	}

	[Theory]
	[InlineData("amazon")]
	[InlineData("nook")]
	public void MoreGamesOnAmazonAndNookShowsTheDGPluginPage(string build)
	{
		// On these builds more games calls the plug-in and opens no link.
		string output = Player.Play(Title + "tap moreGamesBtn", "--build", build);
		Assert.Contains("> tap moreGamesBtn\nplugin: DGPlugin.ShowMoreGames\n", output);
		Assert.DoesNotContain("url: ", output);
	}

	[Theory]
	[InlineData("tap xBtn")]
	[InlineData("key Escape")]
	public void TheTitleCloseButtonAndBackKeyQuitTheApp(string command)
	{
		string output = Player.Play(Title + command + "; frames 10; show");
		// Both commands quit at once: nothing prints between the command and quit, and show prints
		// nothing after.
		Assert.EndsWith("> " + command + "\nquit\nplugin: FlurryBinding.endTimedEvent SessionTime\n", output);
	}

	[Fact]
	public void BackOnIntroDoesNothingInFlightItPausesAndOnOptionsItAsksToQuitOnce()
	{
		// Back on the intro does nothing; in flight it opens options; two more Backs there ask
		// once, and yes returns to the title.
		string output = Player.Play("frames 300; key Escape; frames 10; show; " + Title + "tap startBtn; frames 120; key Escape; frames 30; show; "
			+ "key Escape; frames 30; key Escape; frames 30; show; tap yes; frames 120; show");
		Assert.Contains("screen IntroScreen idle", Player.Shown(output, 1));
		Assert.Contains("screen OptionsScreen idle", Player.Shown(output, 2));
		string asked = Player.Shown(output, 3);
		Assert.Equal(1, Count(asked, "screen QuestionBoxScreen"));
		Assert.Contains("\"Are you sure you want to quit this game and go back to main menu ?\"", asked);
		Assert.Contains("screen TitleScreen idle", Player.Shown(output, 4));
		Assert.DoesNotContain("OptionsScreen", Player.Shown(output, 4));
	}

	[Fact]
	public void BackOnGameOverGoesToTheTitleOnInAppDoesNothingAndOnTheShopLaunchesARun()
	{
		// Back on game over reaches the title, on in-app it changes nothing and on the shop it
		// launches a run, the third launch logged.
		string output = Launch.Play(GameOver + "key Escape; frames 100; show; tap startBtn; frames 120; tap 400 240; frames 1500; "
			+ "tap retryBtn; frames 100; tap moreMoneyBtn; frames 60; key Escape; frames 30; show; tap cancelBtn; frames 60; key Escape; frames 120; show");
		Assert.Contains("screen TitleScreen idle", Player.Shown(output, 1));
		Assert.DoesNotContain("GameOverScreen", Player.Shown(output, 1));
		Assert.Contains("screen InAppScreen idle", Player.Shown(output, 2));
		string launched = Player.Shown(output, 3);
		Assert.DoesNotContain("ShopScreen", launched);
		Assert.Contains("INGAME_SCREEN", launched);
		Assert.Equal(3, Count(output, "logEvent SantaLaunched"));
	}
}
