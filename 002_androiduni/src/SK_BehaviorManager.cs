/*
 * A behavior manager that only passes its game and factory to the base.
 */
using System;

[Serializable]
public class SK_BehaviorManager : BehaviorManager
{
	
	public SK_BehaviorManager(Game context, BehaviorFactory behaviorFactory) : base(context, behaviorFactory)
	{
	}
}
