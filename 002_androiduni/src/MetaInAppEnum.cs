/*
 * Static table of the three purchasable premium packs and of the leaderboard entry. Each pack
 * passes three product id strings to MetaExternalPremiumItem, and the scoreboard carries one
 * leaderboard id per platform.
 */
using System;

[Serializable]
public class MetaInAppEnum
{
	public static MetaExternalPremiumItem META_IN_APP_0 = new MetaExternalPremiumItem(
		"com.evretor.rocketsanta.moneypack0",
		"com.evretor.rocketsanta.moneypack0",
		"com.evretor.googleplay.rocketsanta.moneypack00");
	
	public static MetaExternalPremiumItem META_IN_APP_1 = new MetaExternalPremiumItem(
		"com.evretor.rocketsanta.moneypack1",
		"com.evretor.rocketsanta.moneypack1",
		"com.evretor.googleplay.rocketsanta.moneypack01");
	
	public static MetaExternalPremiumItem META_IN_APP_2 = new MetaExternalPremiumItem(
		"com.evretor.rocketsanta.moneypack2",
		"com.evretor.rocketsanta.moneypack2",
		"com.evretor.googleplay.rocketsanta.moneypack2"); // NOT THE SAME AS VERSION 1, MONEYPACK2
    
	/// <summary>
	/// Only the leaderboard ids are set; the numeric id stays -1 and the page string stays empty.
	/// </summary>
	public static MetaExternalScoreboard META_SCOREBOARD = new MetaExternalScoreboard(
		-1, // === GUID ===
		String.Empty, // === Rankings Page URL ===
		"gamecirclehighscore", // === Leaderboard ID (Android) ===
		"gamecirclehighscore", // === Leaderboard ID (FireOS) ===
		"gamecirclehighscore");	// === Leaderboard ID (iOS) ===
}
