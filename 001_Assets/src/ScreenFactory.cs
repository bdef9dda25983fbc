/*
 * Registers screen classes with ObjectFactory and keeps each returned id in a static field for
 * later use. Game classes are added first through the overridable AddGameClass, then the engine
 * screens.
 */
using System;

[Serializable]
public class ScreenFactory : ObjectFactory
{
	[NonSerialized]
	public static int ELDEMEX_INTRO;
	[NonSerialized]
	public static int DEBUG_SCREEN;
	[NonSerialized]
	public static int FLASH_SCREEN;
	[NonSerialized]
	public static int CHEAT_SCREEN;

	public ScreenFactory()
	{
		this.AddGameClass();
		this.AddEngineClass();
	}

	protected virtual void AddGameClass()
	{
	}

	private void AddEngineClass()
	{
		ScreenFactory.ELDEMEX_INTRO = this.PushClassLink(typeof(EldemexLogo));
		ScreenFactory.DEBUG_SCREEN = this.PushClassLink(typeof(DebugScreen));
		ScreenFactory.FLASH_SCREEN = this.PushClassLink(typeof(FlashFXScreen));
	}
}
