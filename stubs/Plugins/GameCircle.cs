// Stand-in for Prime31's Amazon GameCircle plug-in (GameCircle, GameCircleManager): prints what it is asked, signs nobody in.
using System;

public static class GameCircle
{
	public static void init(bool a, bool b, bool c, bool d) { Console.WriteLine("plugin: GameCircle.init " + a + " " + b + " " + c + " " + d); }
	public static void submitScore(string leaderboardId, long score) { Console.WriteLine("plugin: GameCircle.submitScore " + leaderboardId + " " + score); }
	public static void showLeaderboardsOverlay() { Console.WriteLine("plugin: GameCircle.showLeaderboardsOverlay"); }
}

public static class GameCircleManager
{
	public static Action serviceReadyEvent;
	public static Action<string> onSynchronizeFailureEvent;
	public static Action onNewGameDataEvent;
}
