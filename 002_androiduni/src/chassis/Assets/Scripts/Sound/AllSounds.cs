/*
 * Builds the global sound and music tables: Init fills fixed-size static arrays with one new
 * instance of each sound class. Before Init runs every slot is null, and calling it again replaces
 * all instances.
 */
using System;
using UnityEngine;


[Serializable]
public class AllSounds
{
	[NonSerialized]
	public static Sound[] ALL_SOUNDS = new Sound[25];
	[NonSerialized]
	public static Sound[] ALL_MUSICS = new Sound[4];

	public static void Init()
	{
		ALL_SOUNDS[0] = new SFX_UI_OK2();
		ALL_SOUNDS[1] = new SFX_WEAPON_AIRSTRIKE();
		ALL_SOUNDS[2] = new SFX_WEAPON14_DINO();
		ALL_SOUNDS[3] = new SFX_SANTA_HOHO2();
		ALL_SOUNDS[4] = new SFX_SANTA_FALLING();
		ALL_SOUNDS[5] = new SFX_ROCKET_IDLE2();
		ALL_SOUNDS[6] = new SFX_SANTA_HOHO3();
		ALL_SOUNDS[7] = new SFX_UI_OK3();
		ALL_SOUNDS[8] = new SFX_SANTA_HOHO1();
		ALL_SOUNDS[9] = new SFX_LVL_PROGRESS();
		ALL_SOUNDS[10] = new SFX_SANTA_FALL();
		ALL_SOUNDS[11] = new SFX_ROCKET_IDLE();
		ALL_SOUNDS[12] = new SFX_SANTA_HO2();
		ALL_SOUNDS[13] = new SFX_UI_OK4();
		ALL_SOUNDS[14] = new SFX_UI_ROLLOVER();
		ALL_SOUNDS[15] = new SFX_ROCKET_PLUS();
		ALL_SOUNDS[16] = new SFX_SANTA_HO3();
		ALL_SOUNDS[17] = new SFX_BUY();
		ALL_SOUNDS[18] = new SFX_CROWD();
		ALL_SOUNDS[19] = new SFX_SANTA_HO1();
		ALL_SOUNDS[20] = new SFX_SANTA_HOHO4();
		ALL_SOUNDS[21] = new SFX_GET_MONEY();
		ALL_SOUNDS[22] = new SFX_CANON();
		ALL_SOUNDS[23] = new SFX_GRAB_COIN();
		ALL_SOUNDS[24] = new SFX_ROCKET_PLUS2();
		ALL_MUSICS[0] = new MUSIC_STINGER_GAME_OVER();
		ALL_MUSICS[1] = new MUSIC_CANON_WAIT();
		ALL_MUSICS[2] = new MUSIC_INGAME_LOOP();
		ALL_MUSICS[3] = new MUSIC_SHOP();		
	}
}
