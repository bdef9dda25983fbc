/*
 * Container ids: ABOVE selects the fore effect container and BELOW the back one.
 */
using System ;

[System.Serializable()]
public class GameEffectContainerId {
	[System.NonSerialized]
	public static int ABOVE = 0 ;
	[System.NonSerialized]
	public static int BELOW = 1 ;
	
	public GameEffectContainerId() {
	}
}
