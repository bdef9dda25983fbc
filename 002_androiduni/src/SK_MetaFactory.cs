/*
 * Registers the two metadata classes and keeps their factory ids, in push order, in static fields.
 */
using System;

[Serializable]
public class SK_MetaFactory : MetaFactory
{
	[NonSerialized]
	public static int ID_META_MK_ACTOR;

	[NonSerialized]
	public static int ID_META_MK_HERO;

	public SK_MetaFactory()
	{
		ID_META_MK_ACTOR = PushClassLink(typeof(MetaMKActor));
		ID_META_MK_HERO = PushClassLink(typeof(MetaMKHero));
	}
}
