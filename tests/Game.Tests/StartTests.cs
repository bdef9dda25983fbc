/*
 * Checks the first screens from both start scenes: the logo, then the intro story whose next
 * button turns the page.
 */
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData("preloader", 80)]
	[InlineData("initgame", 3)]
	public void TheGameStartsOnTheEldemexLogoThenTheIntroStoryAndItsNextButtonTurnsThePage(string scene, int logo)
	{
		// The logo lasts a different number of frames per scene, so each case waits its own count
		// before the first show.
		string output = Player.Play("frames " + logo + "; show; frames 300; show; tap cancelBtn; frames 150; show", "--scene", scene);

		Assert.Contains("screen EldemexLogo idle", Player.Shown(output, 1));
		Assert.DoesNotContain("IntroScreen", Player.Shown(output, 1));
		Assert.Contains("sound: play MUSIC_SHOP", output);
		string first = Player.Shown(output, 2);
		Assert.DoesNotContain("EldemexLogo", first);
		Assert.Contains("screen IntroScreen idle", first);
		Assert.Contains("panel MovieClip(PANEL_STORY) f1", first);
		Assert.Matches("cancelBtn .* clickable", first);
		Assert.Contains("panel MovieClip(PANEL_STORY) f2", Player.Shown(output, 3));
	}
}
