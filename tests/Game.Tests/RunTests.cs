/*
 * Drives each scenario through Player.Play, Launch.Play or a Launch kept across several Run calls,
 * always passing through ToLevel first. It then reads numbers out of the text that "show" prints,
 * using regular expressions. Num, Height, Bar and Santa turn a show's text into the cursor, cover
 * or position values the facts compare. AtFullPower polls the cannon gauge one frame at a time.
 * Some facts reach into the running game by reflection on launch.Type, to read stats or spawn
 * items next to the hero; a smaller height reading means a higher climb.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// J04, J08-J13: from the title's start the level loads, Santa is shot from the cannon and climbs.
public class RunTests
{
	// Through the intro's two pages and the title's start, then the level waits with Santa in the cannon.
	const string ToLevel = "frames 300; tap cancelBtn; frames 150; tap cancelBtn; frames 150; tap startBtn; frames 120";

	// The number a pattern's first group catches in a show's output.
	static double Num(string shown, string pattern)
	{
		// The match is asserted before its group is read, so a miss prints the pattern and the
		// whole show instead of failing inside the parse.
		Match m = Regex.Match(shown, pattern);
		Assert.True(m.Success, pattern + " not in\n" + shown);
		// Invariant culture, so a value such as 573.96 parses with its dot whatever the machine's
		// locale.
		return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
	}

	// The height meter's cursor: 600 on the ground, 0 at the top.
	static double Height(string shown) { return Num(shown, @"heightMeter .*\n(?:.*checkpoint.*\n)*\s*cursorMc \S+ f1 0,([\d.]+)"); }

	// A fuel bar's cover: 0 for a full tank, 1 for an empty one.
	static double Bar(string shown, string tank)
	{
		// The bar must sit on the line right after the tank's own line; the scale part is optional
		// because an unscaled bar prints without it.
		Match m = Regex.Match(shown, tank + @" .*\n\s*bar \S+ f1 0,0(?: scale 1,([\d.]+))?");
		Assert.True(m.Success, tank + " not in\n" + shown);
		// With no scale printed the cover reads 1, an empty tank; only a printed scale of 0 reads
		// as a full tank.
		return m.Groups[1].Success ? double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 1;
	}

	// Santa's x on screen and the frame of his flight animation (the centre frame 6 is straight).
	static (double x, int frame) Santa(string shown)
	{
		// x is the FlashAnimation's first coordinate; the frame number comes from the SANTA_FLIGHT
		// instance on the next line.
		Match m = Regex.Match(shown, @"FlashAnimation f0 ([-\d.]+),[-\d.]+\n\s*instance SANTA_FLIGHT f(\d+)");
		Assert.True(m.Success, shown);
		return (double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), int.Parse(m.Groups[2].Value));
	}

	// A launch at the cannon, its gauge one frame before full power, so that a touch now fires at full power.
	static Launch AtFullPower()
	{
		// A prefs path unique to this call through its GUID, so the launch starts from no save of
		// another test.
		Launch launch = new Launch("--prefs", Player.NewPrefs());
		launch.Run(ToLevel);
		// y starts at 350 so the loop's test fails at first and at least one frame is read.
		double before = 0, y = 350;
		// Each pass advances one frame and reads the gauge cursor; it stops once the cursor is
		// between 0 and 30 and lower than the frame before. For example readings 40 then 28 stop
		// at 28, while 20 then 28 would go on, since the cursor moved down.
		while (!(y > 0 && y < 30 && y < before)) { before = y; y = Num(launch.Run("frames 1; show"), @"canonMeter .*\n\s*cursorMc \S+ f1 0,([\d.]+)"); }
		return launch;
	}

	[Fact]
	public void StartLoadsTheLevelWithTheCanonTheFullHudAndTheWaitMusic()
	{
		// One launch with one show; Shown(output, 1) takes the text that show printed.
		string output = Player.Play(ToLevel + "; show");
		string level = Player.Shown(output, 1);

		Assert.Contains("sound: play MUSIC_CANON_WAIT", output);
		Assert.Contains("screen IngameScreen idle", level);
		Assert.Matches(@"levelPartContainer_mc .*\n\s*instance LEVELDUMMY f1 0,720\n", level);
		Assert.Matches(@"backFxContainer_mc .*\n.*\n\s*instance LEVEL_1_ACTION f1", level);
		Assert.Matches(@"foreFxContainer_mc .*\n.*\n\s*instance FX_CANON f1 ", level);
		Assert.Matches(@"playerContainer_mc .*\n\s*ammoContainer_mc", level);
		Assert.Matches(@"canonMeter MovieClip\(CANON_METER\) .*\n\s*cursorMc", level);
		// 600 is the ground end of the height meter, and covers of 0 are full tanks before any
		// flight.
		Assert.Equal(600, Height(level));
		Assert.Equal(0, Bar(level, "mainFuel"));
		Assert.Equal(0, Bar(level, "sideFuel"));
		Assert.Contains("cashTxt TextField 80,20 \"Space Cash : $0\"", level);
	}

	// A save that owns and wears the given jet pack (main) and booster (side), past the tutorial.
	static string Geared(int main, int side)
	{
		// The gear value carries the given main and side numbers and is written twice into the
		// save, between fixed fields.
		string prefs = Player.NewPrefs(), gear = "0[MH]" + main + "[MH]" + side + "[MH]15";
		File.WriteAllText(prefs, "Game\t1~EN~1~1~0~100~100~*0[STATG]0[STATG]0[STATG]5[STATG]0[STATG]0[STATG]0[STATG]0[STATG]0~0[MH]0[MH]0[MH]"
			+ gear + "[MH]0[MH]0[MH]0[MH]0[MH]0[MH]0[MH]" + gear + "\n");
		return prefs;
	}

	static double Climb(int main, int side, string fly)
	{
		// A fresh launch with that save plays the given flight, and the height after it is
		// returned.
		return Height(Player.Shown(Launch.Play(ToLevel + "; " + fly + "; show", "--prefs", Geared(main, side)), 1));
	}

	[Fact]
	public void AJetPackOrBoosterWithAHalfStepSpeedClimbsFasterThanTheOneBelowIt()
	{
		// A smaller height is a higher climb, so each line asks the better gear to end more than 1
		// above the gear below it: the first varies the jet pack under a tap, the second the
		// booster under a hold.
		Assert.True(Climb(8, 10, "tap 400 240; frames 58") < Climb(7, 10, "tap 400 240; frames 58") - 1);
		Assert.True(Climb(7, 12, "hold 400 240 60") < Climb(7, 11, "hold 400 240 60") - 1);
	}

	[Fact]
	public void AFullPowerShotIsAPerfectWithCashARocketBoostAndTheCrowd()
	{
		Launch launch = AtFullPower();
		// Holding 20 frames fires from the gauge position AtFullPower stopped at.
		string output = launch.Run("hold 400 240 20; show");
		// The show's text starts at its first "screen " line; shown drops everything printed
		// before it, while output keeps the sound lines.
		string shown = output.Substring(output.IndexOf("screen "));

		Assert.Contains("sound: play SFX_CANON", output);
		Assert.Contains("sound: play SFX_CROWD", output);
		Assert.Contains("sound: play SFX_WEAPON_AIRSTRIKE", output);
		Assert.Contains("sound: play MUSIC_INGAME_LOOP", output);
		Assert.Contains("screen PerfectScreen", shown);
		Assert.Contains("\"Space Cash : $0 +$100\"", shown);
		Assert.DoesNotContain("canonMeter", shown);
		Assert.Contains("FX_EXPLOSIONPARTICULE f10", shown);
		Assert.Equal(0, Bar(shown, "sideFuel"));
		// Reads the stats singleton by reflection and asks for the plays counter through its
		// static ID field; one shot from a new save counts one play.
		dynamic stats = launch.Type("StatsStatic").GetMethod("getInstance").Invoke(null, null);
		Assert.Equal(1, (int)stats.GetValue((int)launch.Type("StatsStatic").GetField("ID_NUMPLAYS").GetValue(null)));
	}

	[Fact]
	public void ATapBelowFullPowerFiresOnceWithoutPerfect()
	{
		// The second tap comes after the cannon has fired, so only one cannon sound and no crowd
		// may follow.
		string output = Launch.Play(ToLevel + "; tap 400 240; frames 5; tap 400 240; frames 5; show");
		string shown = Player.Shown(output, 1);

		Assert.Single(Regex.Matches(output, "play SFX_CANON"));
		Assert.DoesNotContain("SFX_CROWD", output);
		Assert.DoesNotContain("PerfectScreen", shown);
		Assert.Contains("\"Space Cash : $0\"", shown);
		// Below 600 means Santa left the ground even without a perfect shot.
		Assert.True(Height(shown) < 600);
	}

	[Fact]
	public void TiltingMovesSantaSidewaysAndLeansHim()
	{
		// One launch tilts right, climbs and shows, then tilts left, climbs and shows, so the
		// second reading starts from the first one's position.
		string output = Launch.Play(ToLevel + "; tilt 0.5; hold 400 240 40; show; tilt -0.5; hold 400 240 40; show");
		var right = Santa(Player.Shown(output, 1));
		var left = Santa(Player.Shown(output, 2));

		// Right must pass x 280 with a frame below the straight 6; left must end more than 40
		// further left with a frame above 6.
		Assert.True(right.x > 280 && right.frame < 6, right.ToString());
		Assert.True(left.x < right.x - 40 && left.frame > 6, left.ToString());
	}

	[Fact]
	public void HoldingBurnsSideFuelAndClimbsFasterThanMainFuelAlone()
	{
		// A single tap burns only main fuel; a hold of about the same length also burns side fuel.
		string alone = Player.Shown(Launch.Play(ToLevel + "; tap 400 240; frames 58; show"), 1);
		string held = Player.Shown(Launch.Play(ToLevel + "; hold 400 240 60; show"), 1);

		Assert.Contains("SANTA_FLIGHT", alone);
		Assert.True(Bar(alone, "mainFuel") > 0.05 && Bar(alone, "sideFuel") < 0.05);
		Assert.Contains("SANTA_FLIGHT", held);
		Assert.True(Bar(held, "sideFuel") > 0.4);
		// More than 5 smaller, so the hold climbed clearly higher than the tap.
		Assert.True(Height(held) < Height(alone) - 5);
	}

	[Fact]
	public void AnEmptySideTankGivesNoMoreBoost()
	{
		// 130 held frames empty the side tank, so 20 more held frames must climb exactly as far as
		// 20 frames without a touch.
		string held = Player.Shown(Launch.Play(ToLevel + "; hold 400 240 130; hold 400 240 20; show"), 1);
		string released = Player.Shown(Launch.Play(ToLevel + "; hold 400 240 130; frames 20; show"), 1);

		Assert.True(Bar(held, "sideFuel") > 0.99);
		Assert.Contains("SANTA_FLIGHT", held);
		Assert.Equal(Height(released), Height(held));
	}

	[Fact]
	public void ItemsSpawnWhileClimbingAndAreCollectedOnContact()
	{
		Launch launch = new Launch("--prefs", Player.NewPrefs());
		launch.Run(ToLevel);
		// Eight rounds of a 10-frame hold and a show, joined into one script; a cash item must
		// appear in at least one of these shows.
		string climb = launch.Run(string.Join("; ", Enumerable.Repeat("hold 400 240 10; show", 8)));
		Assert.Matches(@"itemContainer_mc .*\n.*\n\s*instance FX_CASH", climb);

		// dynamic lets the test read itemManager and hero from the game singleton without the
		// game's types at compile time.
		dynamic game = launch.Type("SK_Game").GetMethod("getinstance").Invoke(null, null);
		Func<string, string> collect = spawn =>
		{
			// Spawns the named item at the hero's x and at his y less 20, then holds 3 frames so
			// he meets it.
			game.itemManager.GetType().GetMethod(spawn).Invoke(game.itemManager, new object[] { (int)game.hero.px, (int)game.hero.py - 20 });
			return launch.Run("hold 400 240 3; show");
		};
		string before = launch.Run("show");
		string coin = collect("SpawnCashBonus3");
		Assert.Contains("sound: play SFX_GRAB_COIN", coin);
		Assert.Matches(@"cashTxt TextField .* \+\$25""", coin);
		string fuel = collect("SpawnFuelBonus");
		// The fuel bonus refills main fuel: its cover drops by more than 0.05 against the show
		// before the items, and the bar is tinted red.
		Assert.True(Bar(fuel, "mainFuel") < Bar(before, "mainFuel") - 0.05);
		Assert.Matches(@"mainFuel .* tint 1,0,0", fuel);
		string rocket = collect("SpawnRocket");
		Assert.Contains("sound: play SFX_WEAPON_AIRSTRIKE", rocket);
		Assert.Contains("FX_EXPLOSIONPARTICULE f10", rocket);
	}

	[Fact]
	public void TheHudFollowsHeightFuelAndFlashesALowTank()
	{
		// Two shows in one launch: after 60 held frames and after 50 more.
		string output = Launch.Play(ToLevel + "; hold 400 240 60; show; hold 400 240 50; show");
		string first = Player.Shown(output, 1), second = Player.Shown(output, 2);

		Assert.Contains("checkpoint0 MovieClip(BLANK) f1 0,573.96", first);
		Assert.Contains("checkpoint7 MovieClip(BLANK) f1 0,14.06", first);
		Assert.True(Height(first) < 595 && Height(second) < Height(first) - 10);
		// Covers grow as fuel burns, so both bars are larger at the second show; only by then is
		// the side tank low enough to carry the red tint.
		Assert.True(Bar(second, "mainFuel") > Bar(first, "mainFuel") && Bar(second, "sideFuel") > Bar(first, "sideFuel"));
		Assert.DoesNotMatch(@"sideFuel .* tint", first);
		Assert.Matches(@"sideFuel .* tint 1,0,0", second);
		Assert.Contains("cashTxt TextField", second);
	}

	[Fact]
	public void TutorialHintsShowAtTheirMomentsWhileClimbingAndHideOnLaunchAndFalling()
	{
		// Five shows: at the cannon, right after a 29-frame hold, 3 frames later, then after each
		// of two 200-frame waits, the last after Santa falls.
		string output = Launch.Play(ToLevel + "; show; hold 400 240 29; show; frames 3; show; frames 200; show; frames 200; show");

		Assert.Matches(@"TUTO_SCREEN .*\n\s*panel MovieClip\(PANEL_TUTO\) f1 ", Player.Shown(output, 1));
		Assert.DoesNotContain("TutoScreen", Player.Shown(output, 2));
		Assert.Matches(@"TUTO_SCREEN .*\n\s*panel MovieClip\(PANEL_TUTO\) f2 ", Player.Shown(output, 3));
		Assert.Matches(@"SANTA_FLIGHT(.*\n)*.*TUTO_SCREEN .*\n\s*panel MovieClip\(PANEL_TUTO\) f3 ", Player.Shown(output, 4));
		string fallen = Player.Shown(output, 5);
		Assert.Contains("SANTA_FALL", fallen);
		Assert.DoesNotContain("TutoScreen", fallen);
	}
}
