/*
 * Registers PlayerControl with the base factory on construction and keeps its id. Also holds one
 * shared do-nothing Behavior for actors that have no behavior.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class SK_BehaviorFactory : BehaviorFactory
{
	[NonSerialized]
	public static int ID_BEHAVIOR_NULL;

	[NonSerialized]
	public static int ID_BEHAVIOR_PLAYER;

	[NonSerialized]
	public static Behavior BEHAVIOR_NULL = new Behavior();

	public SK_BehaviorFactory()
	{
		ID_BEHAVIOR_PLAYER = PushClassLink(typeof(PlayerControl));
	}
}
