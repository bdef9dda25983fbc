/*
 * One shared stats group that registers money, kill, play and purchase stats by name. Each static
 * id field calls getInstance, which creates the instance on first use, and then registers its stat
 * through NewStats in declaration order. HasLikedFB and HasBoughtSomething test stored values
 * against 1.
 */
using System;

[Serializable]
public class StatsStatic : StatsGroup
{
	
	private static StatsStatic _instance;

	/// <summary>
	/// _instance starts null, so this first initializer is the call that makes getInstance build
	/// the group.
	/// </summary>
	public static int ID_MONEY_EARNED		= getInstance().NewStats(0, "MONEY");
	public static int ID_MONEY_SPENT		= getInstance().NewStats(0, "MONEY_SPENT");
	public static int ID_KILL				= getInstance().NewStats(0, "KILL");
	public static int ID_NUMPLAYS			= getInstance().NewStats(0, "NUMPLAYS");
	public static int ID_USED_SIDECANNON	= getInstance().NewStats(0, "USED_SIDECANNON");
	public static int ID_HAS_LIKED_FB		= getInstance().NewStats(0, "HAS_LIKED_FB");
	
	public static int ID_HAS_BOUGHT0		= getInstance().NewStats(0, "HAS_BOUGHT0");
	public static int ID_HAS_BOUGHT1		= getInstance().NewStats(0, "HAS_BOUGHT1");
	public static int ID_HAS_BOUGHT2		= getInstance().NewStats(0, "HAS_BOUGHT2");
	
	public static StatsStatic getInstance()
	{
		if(_instance == null) {
			_instance = new StatsStatic();
		}
		return _instance;
	}
	
	public static bool HasLikedFB()
	{
		return getInstance().GetValue(ID_HAS_LIKED_FB) >= 1 ? true : false;
	}
	
	public static bool HasBoughtSomething()
	{
		// True if any of the three purchase stats is 1 or more.
		return (getInstance().GetValue(ID_HAS_BOUGHT0) >= 1
				|| getInstance().GetValue(ID_HAS_BOUGHT1) >= 1
				|| getInstance().GetValue(ID_HAS_BOUGHT2) >= 1
				? true : false);
	}
	
	public override string name { get {   return "Static";    } }
}
