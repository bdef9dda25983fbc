/*
 * Registers the game's animation classes with the base AnimationFactory and publishes the id that
 * PushClassLink returns for each one as a static field. Other code requests animations by these
 * numbers, as ExplosionBranch does with ID_FX_EXPLOSIONPARTICULE and FxCloud with ID_FX_CLOUD and
 * ID_FX_CLOUD2. The constructor fills in the ids, so an instance must be built before any id is
 * read; until then each static int holds 0. The constructor also stores itself as the instance
 * that getInstance returns, replacing any earlier one.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SK_AnimationFactory : AnimationFactory
{
	[NonSerialized]
	private static SK_AnimationFactory _instance;
	[NonSerialized]
	public static int ID_FX_CASH;
	[NonSerialized]
	public static int ID_FX_CASH2;
	[NonSerialized]
	public static int ID_FX_CASH3;
	[NonSerialized]
	public static int ID_FX_FUEL;
	[NonSerialized]
	public static int ID_FX_ROCKET;
	[NonSerialized]
	public static int ID_FX_EXPLOSIONPARTICULE;
	[NonSerialized]
	public static int ID_FX_CANON;
	[NonSerialized]
	public static int ID_FX_CLOUD;
	[NonSerialized]
	public static int ID_FX_CLOUD2;
	[NonSerialized]
	public static int ID_SANTA_FALL;
	[NonSerialized]
	public static int ID_SANTA_FLIGHT;
	[NonSerialized]
	public static int ID_SANTA_LANDED;
	[NonSerialized]
	public static int ID_LEVELDUMMY;
	[NonSerialized]
	public static int ID_LEVEL_1_ACTION;
	[NonSerialized]
	public static int ID_INGAME_SCREEN;
	[NonSerialized]
	public static int ID_SHOP_SCREEN;
	[NonSerialized]
	public static int ID_TITLE_SCREEN;
	[NonSerialized]
	public static int ID_OPTIONS_SCREEN;
	[NonSerialized]
	public static int ID_GAMEOVER_SCREEN;
	[NonSerialized]
	public static int ID_QUESTIONBOX_SCREEN;
	[NonSerialized]
	public static int ID_LOSTFOCUS_SCREEN;
	[NonSerialized]
	public static int ID_VICTORY_SCREEN;
	[NonSerialized]
	public static int ID_LEVELUP_SCREEN;
	[NonSerialized]
	public static int ID_PERFECT_SCREEN;
	[NonSerialized]
	public static int ID_TUTO_SCREEN;
	[NonSerialized]
	public static int ID_INAPP_SCREEN;
	[NonSerialized]
	public static int ID_BTN_BUY;
	[NonSerialized]
	public static int ID_BTN_CANCEL;
	[NonSerialized]
	public static int ID_BTN_ACHIEVEMENTS;
	[NonSerialized]
	public static int ID_BTN_BACKTOMENU;
	[NonSerialized]
	public static int ID_BTN_ERASEALL;
	[NonSerialized]
	public static int ID_BTN_MOREGAMES;
	[NonSerialized]
	public static int ID_BTN_OPTIONS;
	[NonSerialized]
	public static int ID_BTN_START;
	[NonSerialized]
	public static int ID_BTN_ACHICON;
	[NonSerialized]
	public static int ID_BTN_RETRY;
	[NonSerialized]
	public static int ID_BTN_SUBMIT;
	[NonSerialized]
	public static int ID_BTN_HIGHSCORE;
	[NonSerialized]
	public static int ID_BTN_NO;
	[NonSerialized]
	public static int ID_BTN_OK;
	[NonSerialized]
	public static int ID_BTN_SUBMITONSPONSOR;
	[NonSerialized]
	public static int ID_BTN_YES;
	[NonSerialized]
	public static int ID_BTN_LOGOSCREDITS;
	[NonSerialized]
	public static int ID_BTN_LOGOSGAMEOVER;
	[NonSerialized]
	public static int ID_BTN_LOGOSUPPERRIGHT;
	[NonSerialized]
	public static int ID_BTN_BZRICON;
	[NonSerialized]
	public static int ID_BTN_CREDITS;
	[NonSerialized]
	public static int ID_BTN_FACEBOOKICON;
	[NonSerialized]
	public static int ID_BTN_HOSTTHISGAME;
	[NonSerialized]
	public static int ID_BTN_TWITICON;
	[NonSerialized]
	public static int ID_BTN_ARROW;
	[NonSerialized]
	public static int ID_BTN_UPGRADE;
	[NonSerialized]
	public static int ID_BTN_UPGRADEMETER;
	[NonSerialized]
	public static int ID_BTN_NEXT;
	[NonSerialized]
	public static int ID_BTN_MUSIC2;
	[NonSerialized]
	public static int ID_BTN_SOUND2;
	public SK_AnimationFactory()
	{
		if (!RuntimeServices.EqualityOperator(_instance,null))
		{
			new Error("instance already created");
		}
		_instance = this;
		// Each call registers one class and returns its id, which callers pass to CreateAnimation
		// or SetAnim. A type must therefore be registered here before any effect built on it is
		// initialized.
		ID_FX_CANON = PushClassLink(typeof(FX_CANON));
		ID_FX_CLOUD = PushClassLink(typeof(FX_CLOUD));
		ID_FX_CLOUD2 = PushClassLink(typeof(FX_CLOUD2));
		ID_SANTA_FALL = PushClassLink(typeof(SANTA_FALL));
		ID_SANTA_FLIGHT = PushClassLink(typeof(SANTA_FLIGHT));
		ID_SANTA_LANDED = PushClassLink(typeof(SANTA_LANDED));
		ID_FX_CASH = PushClassLink(typeof(FX_CASH));
		ID_FX_CASH2 = PushClassLink(typeof(FX_CASH2));
		ID_FX_CASH3 = PushClassLink(typeof(FX_CASH3));
		ID_FX_FUEL = PushClassLink(typeof(FX_FUEL));
		ID_FX_ROCKET = PushClassLink(typeof(FX_ROCKET));
		ID_FX_EXPLOSIONPARTICULE = PushClassLink(typeof(FX_EXPLOSIONPARTICULE));
		// Level and screen classes go through the same call as the effects. Each field receives
		// whatever id PushClassLink hands back rather than a fixed number, so code should read the
		// field instead of hard-coding its value.
		ID_LEVELDUMMY = PushClassLink(typeof(LEVELDUMMY));
		ID_LEVEL_1_ACTION = PushClassLink(typeof(LEVEL_1_ACTION));
		ID_INGAME_SCREEN = PushClassLink(typeof(INGAME_SCREEN));
		ID_PERFECT_SCREEN = PushClassLink(typeof(PERFECT_SCREEN));
		ID_SHOP_SCREEN = PushClassLink(typeof(SHOP_SCREEN));
		ID_TITLE_SCREEN = PushClassLink(typeof(TITLE_SCREEN));
		ID_OPTIONS_SCREEN = PushClassLink(typeof(OPTIONS_SCREEN));
		ID_GAMEOVER_SCREEN = PushClassLink(typeof(GAMEOVER_SCREEN));
		ID_QUESTIONBOX_SCREEN = PushClassLink(typeof(QUESTIONBOX_SCREEN));
		ID_LOSTFOCUS_SCREEN = PushClassLink(typeof(LOSTFOCUS_SCREEN));
		ID_VICTORY_SCREEN = PushClassLink(typeof(VICTORY_SCREEN));
		ID_LEVELUP_SCREEN = PushClassLink(typeof(LEVELUP_SCREEN));
		ID_TUTO_SCREEN = PushClassLink(typeof(TUTO_SCREEN));
		ID_INAPP_SCREEN = PushClassLink(typeof(INAPP_SCREEN));
	}
	public override int GetAnimationAssetGroup(AnimationAsset a)
	{
		return base.GetAnimationAssetGroup(a);
	}
	public static SK_AnimationFactory getInstance()
	{
		return _instance;
	}
}
