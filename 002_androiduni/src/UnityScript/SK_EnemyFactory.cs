/*
 * Singleton enemy factory that adds no classes beyond the base EnemyFactory; getInstance returns
 * the last one constructed, or null before any exists.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SK_EnemyFactory : EnemyFactory
{
	[NonSerialized]
	private static SK_EnemyFactory _instance;
	public SK_EnemyFactory()
	{
		if (!RuntimeServices.EqualityOperator(_instance,null))
		{
			new Error("instance already created");
		}
		_instance = this;
	}
	protected override void AddGameClass()
	{
		base.AddGameClass();
	}
	public static SK_EnemyFactory getInstance()
	{
		return _instance;
	}
}
