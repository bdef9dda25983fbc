/*
 * Holds static build-target constants and the current target, and derives feature switches from
 * it: ads and in-app purchases are off only for the Nook target, while highscores are off for both
 * Nook and Google.
 */
using System;

[System.Serializable]
public class SK_VersionInfo
{
	
	[System.NonSerialized]
	public static int BUILD_AMAZON = 1;
	
	[System.NonSerialized]
	public static int BUILD_GOOGLE = 2;
	
	[System.NonSerialized]
	public static int BUILD_IOS = 3;
	
	[System.NonSerialized]
	public static int BUILD_NOOK;
	
	[System.NonSerialized]
	public static int buildType = BUILD_GOOGLE;
	
	
	[System.NonSerialized]
	public static string URL_FACEBOOK = "http://www.facebook.com/pages/Example-Games/000000000000000";
	
	[System.NonSerialized]
	public static string URL_MOREGAMES_GOOGLEPLAY = "http://games.example/apps/googleplay/rocketsanta";
	
	[System.NonSerialized]
	public static string URL_MOREGAMES_IOS = "http://www.games.example/apps/rocketsanta";
	
	
	public static bool IsNookBuild()
	{
		return buildType == BUILD_NOOK;
	}
	
	public static bool IsAmazonBuild()
	{
		return buildType == BUILD_AMAZON;
	}
	
	public static bool IsGoogleBuild()
	{
		return buildType == BUILD_GOOGLE;
	}
	
	public static bool HasAds()
	{
		return IsNookBuild() ? false : true;
	}
	
	public static bool HasInapp()
	{
		return IsNookBuild() ? false : true;
	}
	
	public static bool HasHighscore()
	{
		// With buildType at its default of BUILD_GOOGLE this returns false; only Amazon or iOS
		// targets get true.
		return IsNookBuild() ? false : IsGoogleBuild() ? false : true;
	}
	
	
}
