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
		ID_ITEM_CASH1 = ((ObjectFactory)this).PushClassLink(typeof(CashBonus1));
		ID_ITEM_CASH2 = ((ObjectFactory)this).PushClassLink(typeof(CashBonus2));
		ID_ITEM_CASH3 = ((ObjectFactory)this).PushClassLink(typeof(CashBonus3));
		ID_ITEM_FUEL = ((ObjectFactory)this).PushClassLink(typeof(FuelBonus));
		ID_ITEM_ROCKET = ((ObjectFactory)this).PushClassLink(typeof(RocketBonus));
	}
}
