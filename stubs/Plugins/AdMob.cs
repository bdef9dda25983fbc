// Stand-in for Prime31's AdMob plug-in for Android: prints what it is asked, shows no ad.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid
{
	public static void init(string publisherId) { Console.WriteLine("plugin: AdMobAndroid.init " + publisherId); }
	public static void setTestDevices(string[] testDevices) { Console.WriteLine("plugin: AdMobAndroid.setTestDevices " + string.Join(",", testDevices)); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("plugin: AdMobAndroid.createBanner " + type + " " + placement); }
	public static void refreshAd() { Console.WriteLine("plugin: AdMobAndroid.refreshAd"); }
	public static void destroyBanner() { Console.WriteLine("plugin: AdMobAndroid.destroyBanner"); }
}
