/*
 * Registers the five bonus item classes with the factory and stores the ids PushClassLink returns
 * in static fields, which SK_ItemManager passes when spawning.
 */
using System;

[Serializable]
public class SK_ItemFactory : ItemFactory
{
	[NonSerialized]
	public static int ID_ITEM_CASH1;

	[NonSerialized]
	public static int ID_ITEM_CASH2;

	[NonSerialized]
	public static int ID_ITEM_CASH3;

	[NonSerialized]
	public static int ID_ITEM_FUEL;

	[NonSerialized]
	public static int ID_ITEM_ROCKET;

	public SK_ItemFactory()
	{
		// Ids follow push order, and every new factory reassigns them.
		ID_ITEM_CASH1 = PushClassLink(typeof(CashBonus1));
		ID_ITEM_CASH2 = PushClassLink(typeof(CashBonus2));
		ID_ITEM_CASH3 = PushClassLink(typeof(CashBonus3));
		ID_ITEM_FUEL = PushClassLink(typeof(FuelBonus));
		ID_ITEM_ROCKET = PushClassLink(typeof(RocketBonus));
	}
}
