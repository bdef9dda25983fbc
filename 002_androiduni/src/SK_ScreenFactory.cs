/*
 * Registers every game screen class with the base factory and stores each returned ID in a static
 * field. Other screens open one another through these IDs, for example with
 * ScreenManager.ShowScreen. The fields read 0 until an SK_ScreenFactory has been constructed.
 */
using System;

[Serializable]
public class SK_ScreenFactory : ScreenFactory
{
	[System.NonSerialized]
	public static int ID_INGAME_SCREEN;
	
	[System.NonSerialized]
	public static int ID_OPTIONS_SCREEN;
	
	[System.NonSerialized]
	public static int ID_LEVEL_UP_SCREEN;
	
	[System.NonSerialized]
	public static int ID_SHOP_SCREEN;
	
	[System.NonSerialized]
	public static int ID_TITLE_SCREEN;
	
	[System.NonSerialized]
	public static int ID_QUESTION_SCREEN;
	
	[System.NonSerialized]
	public static int ID_GAMEOVER_SCREEN;
	
	[System.NonSerialized]
	public static int ID_LOSTFOCUS_SCREEN;
	
	[System.NonSerialized]
	public static int ID_VICTORY_SCREEN;

	[System.NonSerialized]
	public static int ID_PERFECT_SCREEN;
	
	[System.NonSerialized]
	public static int ID_INTRO_SCREEN;
	
	[System.NonSerialized]
	public static int ID_TUTO_SCREEN;
	
	[System.NonSerialized]
	public static int ID_INAPP_SCREEN;
	
	/// <summary>
	/// Every ID comes from the order of the PushClassLink calls. Because the constructor writes
	/// static fields, each new factory instance assigns them all again.
	/// </summary>
	public SK_ScreenFactory() : base()
	{
		ID_INGAME_SCREEN = this.PushClassLink( typeof( IngameScreen ) );
		ID_OPTIONS_SCREEN = this.PushClassLink( typeof( OptionsScreen ) );
		ID_LEVEL_UP_SCREEN = this.PushClassLink( typeof( LevelUpScreen ) );
		ID_SHOP_SCREEN = this.PushClassLink( typeof( ShopScreen ) );
		ID_TITLE_SCREEN = this.PushClassLink( typeof( TitleScreen ) );
		ID_QUESTION_SCREEN = this.PushClassLink( typeof( QuestionBoxScreen ) );
		ID_GAMEOVER_SCREEN = this.PushClassLink( typeof( GameOverScreen ) );
		ID_LOSTFOCUS_SCREEN = this.PushClassLink( typeof( LostFocusScreen ) );
		ID_VICTORY_SCREEN = this.PushClassLink( typeof( VictoryScreen ) );
		ID_PERFECT_SCREEN = this.PushClassLink( typeof( PerfectScreen ) );
		ID_INTRO_SCREEN = this.PushClassLink( typeof( IntroScreen ) );
		ID_TUTO_SCREEN = this.PushClassLink( typeof( TutoScreen ) );
		ID_INAPP_SCREEN = this.PushClassLink( typeof( InAppScreen ) );
	}
}
