using Xunit;

public class StartTests
{
	[Theory]
	[InlineData("preloader")]
	[InlineData("initgame")]
	public void TheGameStartsOnTheIntroStoryAndItsNextButtonTurnsThePage(string scene)
	{
		string output = Player.Play("frames 300; show; tap cancelBtn; frames 150; show", "--scene", scene);

		Assert.Contains("sound: play MUSIC_SHOP", output);
		string first = Player.Shown(output, 1);
		Assert.Contains("screen IntroScreen idle", first);
		Assert.Contains("panel MovieClip(PANEL_STORY) f1", first);
		Assert.Matches("cancelBtn .* clickable", first);
		Assert.Contains("panel MovieClip(PANEL_STORY) f2", Player.Shown(output, 2));
	}
}
