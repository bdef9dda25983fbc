/*
 * Registers the game's music and sound classes with the base SfxFactory and stores each returned
 * id in a static field. It keeps the constructed factory as the instance that getInstance returns.
 * Other code picks sounds through these ids: the UI properties give fixed ids for confirm and
 * rollover, and randomHo and randomHoHo each pick one of several voice variants. PlayHo plays a Ho
 * variant through the Jukebox only when none is reported active. Every id is 0 until the
 * constructor runs, so the factory must be built before any sound is requested.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SK_SfxFactory : SfxFactory
{
	[NonSerialized]
	private static SK_SfxFactory _instance;
	[NonSerialized]
	public static int ID_MUSIC_STINGER_GAME_OVER;
	[NonSerialized]
	public static int ID_MUSIC_INGAME_LOOP;
	[NonSerialized]
	public static int ID_MUSIC_SHOP;
	[NonSerialized]
	public static int ID_MUSIC_CANON_WAIT;
	[NonSerialized]
	public static int ID_SFX_UI_ROLLOVER;
	[NonSerialized]
	public static int ID_SFX_WEAPON_AIRSTRIKE;
	[NonSerialized]
	public static int ID_SFX_WEAPON14_DINO;
	[NonSerialized]
	public static int ID_SFX_GET_MONEY;
	[NonSerialized]
	public static int ID_SFX_CANON;
	[NonSerialized]
	public static int ID_SFX_CROWD;
	[NonSerialized]
	public static int ID_SFX_LVL_PROGRESS;
	[NonSerialized]
	public static int ID_SFX_SANTA_FALL;
	[NonSerialized]
	public static int ID_SFX_UI_OK2;
	[NonSerialized]
	public static int ID_SFX_UI_OK3;
	[NonSerialized]
	public static int ID_SFX_UI_OK4;
	[NonSerialized]
	public static int ID_SFX_SANTA_HO1;
	[NonSerialized]
	public static int ID_SFX_SANTA_HO2;
	[NonSerialized]
	public static int ID_SFX_SANTA_HO3;
	[NonSerialized]
	public static int ID_SFX_SANTA_HOHO1;
	[NonSerialized]
	public static int ID_SFX_SANTA_HOHO2;
	[NonSerialized]
	public static int ID_SFX_SANTA_HOHO3;
	[NonSerialized]
	public static int ID_SFX_SANTA_HOHO4;
	[NonSerialized]
	public static int ID_SFX_BUY;
	[NonSerialized]
	public static int ID_SFX_SANTA_FALLING;
	[NonSerialized]
	public static int ID_SFX_GRAB_COIN;
	[NonSerialized]
	public static int ID_SFX_ROCKET_IDLE;
	[NonSerialized]
	public static int ID_SFX_ROCKET_PLUS;
	[NonSerialized]
	public static int ID_SFX_ROCKET_IDLE2;
	public SK_SfxFactory()
	{
		if (!RuntimeServices.EqualityOperator(_instance,null))
		{
			new Error("instance already created");
		}
		_instance = this;
		// Each PushClassLink call registers one sound class and returns the id that the Jukebox
		// calls below use.
		ID_MUSIC_STINGER_GAME_OVER = PushClassLink(typeof(MUSIC_STINGER_GAME_OVER));
		ID_MUSIC_INGAME_LOOP = PushClassLink(typeof(MUSIC_INGAME_LOOP));
		ID_MUSIC_SHOP = PushClassLink(typeof(MUSIC_SHOP));
		ID_MUSIC_CANON_WAIT = PushClassLink(typeof(MUSIC_CANON_WAIT));
		ID_SFX_UI_ROLLOVER = PushClassLink(typeof(SFX_UI_ROLLOVER));
		ID_SFX_WEAPON_AIRSTRIKE = PushClassLink(typeof(SFX_WEAPON_AIRSTRIKE));
		ID_SFX_WEAPON14_DINO = PushClassLink(typeof(SFX_WEAPON14_DINO));
		ID_SFX_GET_MONEY = PushClassLink(typeof(SFX_GET_MONEY));
		ID_SFX_CANON = PushClassLink(typeof(SFX_CANON));
		ID_SFX_CROWD = PushClassLink(typeof(SFX_CROWD));
		ID_SFX_LVL_PROGRESS = PushClassLink(typeof(SFX_LVL_PROGRESS));
		ID_SFX_SANTA_FALL = PushClassLink(typeof(SFX_SANTA_FALL));
		ID_SFX_UI_OK2 = PushClassLink(typeof(SFX_UI_OK2));
		ID_SFX_UI_OK3 = PushClassLink(typeof(SFX_UI_OK3));
		ID_SFX_UI_OK4 = PushClassLink(typeof(SFX_UI_OK4));
		ID_SFX_SANTA_HO1 = PushClassLink(typeof(SFX_SANTA_HO1));
		ID_SFX_SANTA_HO2 = PushClassLink(typeof(SFX_SANTA_HO2));
		ID_SFX_SANTA_HO3 = PushClassLink(typeof(SFX_SANTA_HO3));
		ID_SFX_SANTA_HOHO1 = PushClassLink(typeof(SFX_SANTA_HOHO1));
		ID_SFX_SANTA_HOHO2 = PushClassLink(typeof(SFX_SANTA_HOHO2));
		ID_SFX_SANTA_HOHO3 = PushClassLink(typeof(SFX_SANTA_HOHO3));
		ID_SFX_SANTA_HOHO4 = PushClassLink(typeof(SFX_SANTA_HOHO4));
		ID_SFX_BUY = PushClassLink(typeof(SFX_BUY));
		ID_SFX_SANTA_FALLING = PushClassLink(typeof(SFX_SANTA_FALLING));
		ID_SFX_GRAB_COIN = PushClassLink(typeof(SFX_GRAB_COIN));
		ID_SFX_ROCKET_IDLE = PushClassLink(typeof(SFX_ROCKET_IDLE));
		ID_SFX_ROCKET_PLUS = PushClassLink(typeof(SFX_ROCKET_PLUS));
		ID_SFX_ROCKET_IDLE2 = PushClassLink(typeof(SFX_ROCKET_IDLE2));
	}
	public static SK_SfxFactory getInstance()
	{
		return _instance;
	}
	public override int uiOkSoundId
	{
		get
		{
			float r = Math.random();
			// The confirm sound is the money pickup sound.
			return ID_SFX_GET_MONEY;
		}
	}
	public static int randomHo()
	{
		float r = Math.random();
		// The draw is split into three roughly equal bands: r 0.2 gives HO1, 0.5 gives HO2 and 0.7
		// gives HO3.
		if (r < 0.33f)
		{
			return ID_SFX_SANTA_HO1;
		}
		if (r < 0.66f)
		{
			return ID_SFX_SANTA_HO2;
		}
		return ID_SFX_SANTA_HO3;
	}
	public static int randomHoHo()
	{
		float r = Math.random();
		// The draw is split into four equal bands of 0.25; r 0.6 falls in the third band and
		// returns HOHO3.
		if (r < 0.25)
		{
			return ID_SFX_SANTA_HOHO1;
		}
		if (r < 0.5)
		{
			return ID_SFX_SANTA_HOHO2;
		}
		if (r < 0.75)
		{
			return ID_SFX_SANTA_HOHO3;
		}
		return ID_SFX_SANTA_HOHO4;
	}
	public static void PlayHo()
	{
		// All three Ho variants are checked, so a new Ho does not start while the Jukebox reports
		// any of them active; in that case the call does nothing.
		if (Jukebox.getinstance().GetNbActiveById(ID_SFX_SANTA_HO1) <= 0 && Jukebox.getinstance().GetNbActiveById(ID_SFX_SANTA_HO2) <= 0 && Jukebox.getinstance().GetNbActiveById(ID_SFX_SANTA_HO3) <= 0)
		{
			// randomHo runs only after the check passes, so which variant it picks has no effect
			// on whether one plays.
			Jukebox.getinstance().PlaySound(randomHo());
		}
	}
	public override int uiRollOverSoundId
	{
		get
		{
			return ID_SFX_UI_ROLLOVER;
		}
	}
}
