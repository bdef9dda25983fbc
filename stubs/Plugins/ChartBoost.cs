// Stand-in for Prime31's ChartBoost plug-in for Android: prints what it is asked, shows no ad.
using System;

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) { Console.WriteLine("plugin: ChartBoostAndroid.init " + appId + " " + appSignature); }
	public static void cacheInterstitial(string location) { Console.WriteLine("plugin: ChartBoostAndroid.cacheInterstitial " + location); }
	public static void showInterstitial(string location) { Console.WriteLine("plugin: ChartBoostAndroid.showInterstitial " + location); }
}
