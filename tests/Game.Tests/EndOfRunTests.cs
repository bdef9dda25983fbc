using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The end of a run: fall and landing, Game Over tally, victory, pause options, lost focus (jobs J15-J19, J27).
public class EndOfRunTests
{
	// From the start to the cannon: intro pages, Title start, then the cannon meter for N frames.
	const string ToCannon = "frames 300; tap cancelBtn; frames 150; tap cancelBtn; frames 150; tap startBtn; frames ";

	// A save: NUMPLAYS 5 (no tutorial), the given highscore and passedGame, the given gear and upgrade level.
	static string Save(int highscore, bool passed, bool best)
	{
		// The path comes from Player.NewPrefs, and its whole content is replaced by the single
		// line written below.
		string prefs = Player.NewPrefs();
		string gear = best ? "4[MH]9[MH]14[MH]19" : "0[MH]5[MH]10[MH]15";
		// Six equal upgrade levels: for best=false this gives 0[MH]0[MH]0[MH]0[MH]0[MH]0.
		string up = string.Join("[MH]", Enumerable.Repeat(best ? "5" : "0", 6));
		// Highscore and passed go in as plain digits, so Save(99999, false, false) writes
		// 99999[MH]0 before the gear; the gear group appears twice, before and after the upgrade
		// levels.
		File.WriteAllText(prefs, "Game\t1~EN~1~1~0~100~100~*0[STATG]0[STATG]0[STATG]5[STATG]0[STATG]0[STATG]0[STATG]0[STATG]0~0[MH]"
			+ highscore + "[MH]" + (passed ? "1" : "0") + "[MH]" + gear + "[MH]" + up + "[MH]" + gear + "\n");
		return prefs;
	}

	static string Line(string shown, string name)
	{
		// Multiline makes ^ and $ match at each line, so this returns the first line that starts,
		// after spaces, with the pattern, or an empty string when none does; a pattern holding \n
		// pieces stretches the match over several lines, as Cursor does.
		return Regex.Match(shown, "^ *" + name + ".*$", RegexOptions.Multiline).Value;
	}

	// The HUD height meter's cursor: where Santa is; it stands still while the game is paused.
	static string Cursor(string shown)
	{
		// The lazy (\n.*)*? takes as few lines as it can, so the match runs from the heightMeter
		// line to the first cursorMc line under it, that line included.
		string line = Line(shown, "heightMeter MovieClip\\(HEIGHT_METER\\).*(\\n.*)*?\\n *cursorMc");
		// Without this check, two dumps lacking the meter would both give an empty string and
		// compare equal, passing a freeze check by accident.
		Assert.NotEmpty(line);
		return line;
	}

	/// <summary>
	/// Escape makes the text literal, so signs such as ( or $ are counted as themselves.
	/// </summary>
	static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

	[Fact]
	public void SantaFallsLandsAndOneGameOverScreenEndsTheRun()
	{
		// Three dumps: in the fall 400 frames after the shot, 90 frames later on the ground, and
		// 600 frames after that on Game Over.
		string output = Launch.Play(ToCannon + "120; tap 400 240; frames 400; show; frames 90; show; frames 600; show");

		string falling = Player.Shown(output, 1), landed = Player.Shown(output, 2), over = Player.Shown(output, 3);
		Assert.Contains("SANTA_FALL f", falling);
		Assert.Contains("SANTA_LANDED", landed);
		Assert.Contains("FX_EXPLOSIONPARTICULE", landed);
		// SFX_SANTA_FALL carries its newline so that it does not also match the SFX_SANTA_FALLING
		// line.
		string[] order = { "sound: play SFX_SANTA_FALLING", "sound: play SFX_SANTA_FALL\n", "sound: stop MUSIC_INGAME_LOOP", "sound: play MUSIC_STINGER_GAME_OVER" };
		// Each sound is paired with the next; a pair holds only if the first is found and comes
		// strictly earlier, so all four must appear in this order, the last one found because its
		// index exceeds one that is not negative.
		Assert.True(order.Select(s => output.IndexOf(s)).Zip(order.Skip(1).Select(s => output.IndexOf(s)), (a, b) => a >= 0 && a < b).All(x => x), output);
		Assert.DoesNotContain("GameOverScreen", landed);
		Assert.Equal(1, Count(over, "screen GameOverScreen"));
		Assert.Equal(1, Count(over, "GAMEOVER_SCREEN"));
		Assert.DoesNotContain("INGAME_SCREEN", over);
	}

	[Theory]
	[InlineData("tap retryBtn", "cashTxt TextField 20,8 \"Space Cash : $125\"")]
	[InlineData("key Escape", "screen TitleScreen")]
	public void GameOverTalliesHeightAndCheckpointCashThenRetryOrBack(string leave, string next)
	{
		// A Perfect ($100) past the first checkpoint ($25), tilted to the side so that it meets no coin: the Shop then holds both, each once.
		string output = Launch.Play(ToCannon + "174; tilt 1; tap 400 240; frames 700; tilt 0; show; tap retryBtn; frames 2; show; tap highscoreBtn; "
			+ leave + "; frames 60; show", "--build", "amazon");

		Assert.Contains("sound: play SFX_CROWD", output);
		Assert.DoesNotContain("SFX_GRAB_COIN", output);
		// Dump 1 is taken while the tally counts and the first retryBtn tap follows it; dump 2
		// still shows the Game Over screen with a different height text, so that tap skips ahead
		// in the count instead of leaving.
		string counting = Player.Shown(output, 1), skipped = Player.Shown(output, 2);
		// The height keeps its thousands commas, for example 2,345; the checks below strip them
		// with Replace before parsing or matching the submitted score.
		string height = Regex.Match(skipped, "heightTxt TextField \\S+ \"([0-9,]+)\"").Groups[1].Value;
		Assert.NotEqual(Line(counting, "heightTxt"), Line(skipped, "heightTxt"));
		Assert.True(int.Parse(height.Replace(",", "")) >= 2000, skipped);
		Assert.Contains("highscoreTxt TextField 200,180 \"" + height + "\"", skipped);
		// The first checkpoint marker is on frame 2 with +$25 under it, the second on frame 1 with
		// empty cash text.
		Assert.Matches("checkpointreached0 MovieClip\\(CHECKPOINT_REACHED\\) f2 .*\\n *cashTxt TextField .* \"\\+\\$25\"", skipped);
		Assert.Matches("checkpointreached1 MovieClip\\(CHECKPOINT_REACHED\\) f1 .*\\n *cashTxt TextField .* \"\"", skipped);
		Assert.Contains("newHighscoreMc", skipped);
		// The score reaches GameCircle as bare digits, 2,345 becoming 2345, and the leaderboard
		// overlay opens.
		Assert.Contains("plugin: GameCircle.submitScore gamecirclehighscore " + height.Replace(",", ""), output);
		Assert.Contains("plugin: GameCircle.showLeaderboardsOverlay", output);
		Assert.Contains("screen GameOverScreen", skipped);
		string after = Player.Shown(output, 3);
		Assert.Contains(next, after);
		Assert.DoesNotContain("GameOverScreen", after);
	}

	[Theory]
	[InlineData("google", 0, true, false)]
	[InlineData("amazon", 99999, false, true)]
	public void TheHighscoreBadgeAndButtonFollowTheBestAndTheBuild(string build, int best, bool newBest, bool button)
	{
		// Here the retryBtn tap only ends the tally, so dump 1 is still the Game Over screen.
		string output = Launch.Play(ToCannon + "120; tap 400 240; frames 700; tap retryBtn; frames 2; show", "--build", build, "--prefs", Save(best, false, false));

		string shown = Player.Shown(output, 1);
		Assert.Contains("screen GameOverScreen", shown);
		// google with a saved best of 0 must show the new-best badge and no highscoreBtn; amazon
		// with 99999 shows the reverse.
		Assert.Equal(newBest, shown.Contains("newHighscoreMc"));
		Assert.Equal(button, shown.Contains("highscoreBtn"));
		// highscoreBtn is never tapped, so no score is submitted.
		Assert.DoesNotContain("submitScore", output);
		// When the run is not a new best, the saved 99999 is shown with its comma as 99,999;
		// otherwise the shown best is this run's height.
		Assert.Contains("highscoreTxt TextField 200,180 \"" + (newBest ? Regex.Match(shown, "heightTxt TextField \\S+ \"([0-9,]+)\"").Groups[1].Value : "99,999") + "\"", shown);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheFirstClimbPastTheTopShowsVictoryThenTheTallyLaterRunsAreEndless(bool passed)
	{
		// Best gear, a perfect launch (the meter's top), the side rockets once the main tank is empty.
		string output = Launch.Play(ToCannon + "174; tap 400 240; frames 600; hold 400 240 300; frames 150; show; tap cancelBtn; frames 750; show",
			"--prefs", Save(0, passed, true));

		Assert.Contains("sound: play SFX_CROWD", output);
		string top = Player.Shown(output, 1), over = Player.Shown(output, 2);
		// VictoryScreen appears in dump 1 only when passedGame was 0 in the save, showing story
		// page 3 with a clickable cancelBtn that the script then taps.
		Assert.Equal(!passed, top.Contains("screen VictoryScreen"));
		if (!passed) Assert.Matches("panel MovieClip\\(PANEL_STORY\\) f3 .*\\n *story3 .*\\n *cancelBtn .* clickable", top);
		Assert.Contains("screen GameOverScreen", over);
		Assert.DoesNotContain("VictoryScreen", over);
		// Both cases end on a tally of at least 46,080, so the climb goes on past the top instead
		// of stopping there.
		int height = int.Parse(Regex.Match(over, "heightTxt TextField \\S+ \"([0-9,]+)\"").Groups[1].Value.Replace(",", ""));
		Assert.True(height >= 46080, over);
	}

	[Fact]
	public void PauseOptionsFreezeTheFlightToggleSoundAndQuitToTheTitleWithoutTheHud()
	{
		string output = Launch.Play(ToCannon + "120; tap 400 240; frames 10; tap pauseBtn; frames 5; show; frames 30; show; tap musicBtn; tap sfxBtn; frames 2; show; "
			+ "tap cancelBtn; frames 30; show; key Escape; frames 5; tap mainMenuBtn; frames 30; tap yes; frames 60; show");

		// Five dumps in script order: just paused, 30 frames later, after both toggles, 30 frames
		// after cancelBtn, and on the Title.
		string paused = Player.Shown(output, 1), later = Player.Shown(output, 2), toggled = Player.Shown(output, 3), resumed = Player.Shown(output, 4), title = Player.Shown(output, 5);
		Assert.Contains("screen OptionsScreen", paused);
		// Equal cursors 30 frames apart show that the flight stays frozen while the options are
		// up.
		Assert.Equal(Cursor(paused), Cursor(later));
		Assert.Contains("musicCancel", toggled);
		Assert.Contains("sfxCancel", toggled);
		// The text between the echoed musicBtn and sfxBtn taps must hold the music stop, which
		// ties it to the music button alone.
		Assert.Contains("sound: stop MUSIC_INGAME_LOOP", output.Substring(output.IndexOf("> tap musicBtn")).Split("> tap sfxBtn")[0]);
		Assert.DoesNotContain("OptionsScreen", resumed);
		// After cancelBtn the cursor moves again, so leaving the options resumes the flight.
		Assert.NotEqual(Cursor(later), Cursor(resumed));
		// Escape, mainMenuBtn and yes reach the Title without leaving HUD or Santa clips behind.
		Assert.Contains("screen TitleScreen", title);
		Assert.DoesNotContain("INGAME_SCREEN", title);
		Assert.DoesNotContain("SANTA_", title);
	}

	[Fact]
	public void EscapeInOptionsAsksOnceAndNoKeepsThePause()
	{
		string output = Launch.Play(ToCannon + "120; tap 400 240; frames 10; tap pauseBtn; frames 5; key Escape; frames 5; key Escape; frames 30; show; tap no; frames 30; show",
			"--prefs", Save(0, false, false));

		string asked = Player.Shown(output, 1), back = Player.Shown(output, 2);
		// After two Escapes there is one options screen and one question box, never a second of
		// either.
		Assert.Equal(1, Count(asked, "screen OptionsScreen"));
		Assert.Equal(1, Count(asked, "screen QuestionBoxScreen"));
		Assert.DoesNotContain("QuestionBoxScreen", back);
		Assert.Contains("screen OptionsScreen", back);
		// Answering no closes the question, keeps the options open and leaves the cursor where it
		// was.
		Assert.Equal(Cursor(asked), Cursor(back));
	}

	[Fact]
	public void LosingFocusInFlightPausesOnTheLostFocusScreenAndATapResumes()
	{
		string output = Launch.Play(ToCannon + "120; tap 400 240; frames 10; pause; frames 5; show; frames 30; show; resume; tap 400 240; frames 30; show");

		string lost = Player.Shown(output, 1), later = Player.Shown(output, 2), back = Player.Shown(output, 3);
		// The script's pause raises the Lost Focus screen, and the cursor stays still across the
		// next 30 frames.
		Assert.Contains("screen LostFocusScreen", lost);
		Assert.Equal(Cursor(lost), Cursor(later));
		Assert.DoesNotContain("LostFocusScreen", back);
		// After resume, one tap clears the screen and the flight moves on.
		Assert.NotEqual(Cursor(later), Cursor(back));
	}

	[Fact]
	public void LosingFocusOutsideARunDoesNothingAndTwiceInFlightShowsOneScreen()
	{
		string output = Launch.Play("frames 300; tap cancelBtn; frames 150; tap cancelBtn; frames 150; pause; frames 5; show; resume; tap startBtn; frames 120; "
			+ "tap 400 240; frames 10; pause; frames 2; pause; frames 5; show", "--prefs", Save(0, false, false));

		// A pause on the Title brings no Lost Focus screen; two pauses two frames apart in flight
		// give a single one.
		Assert.DoesNotContain("LostFocusScreen", Player.Shown(output, 1));
		Assert.Contains("screen TitleScreen", Player.Shown(output, 1));
		Assert.Equal(1, Count(Player.Shown(output, 2), "screen LostFocusScreen"));
	}
}
