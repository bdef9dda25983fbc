// Stand-in for Prime31's Flurry analytics plug-in (FlurryAndroid, and FlurryBinding for iOS): prints what it is asked, sends nothing.
using System;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool a, bool b) { Console.WriteLine("plugin: FlurryAndroid.onStartSession " + apiKey + " " + a + " " + b); }
	public static void onEndSession() { Console.WriteLine("plugin: FlurryAndroid.onEndSession"); }
	public static void logEvent(string eventName, bool isTimed) { Console.WriteLine("plugin: FlurryAndroid.logEvent " + eventName + " " + isTimed); }
	public static void endTimedEvent(string eventName) { Console.WriteLine("plugin: FlurryAndroid.endTimedEvent " + eventName); }
}

public static class FlurryBinding
{
	public static void endTimedEvent(string eventName) { Console.WriteLine("plugin: FlurryBinding.endTimedEvent " + eventName); }
}
