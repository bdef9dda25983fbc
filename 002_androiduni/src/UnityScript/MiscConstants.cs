/// <summary>
/// Holds the game's tuning numbers as static fields: upgrade price tables indexed by level, fixed
/// shop item prices, cash and perfect bonuses, hit points and the HERO_XP list. GetItemCost maps a
/// shop item to its price by comparing its id with each ModelShopItemEnum entry in turn.
/// GetUpgradeCost picks the table matching an upgrade's model id and indexes it by the upgrade's
/// level. Both return 0 when no id matches, the same value as the free level-0 items, so a price of
/// 0 alone does not tell an unknown id from a free item.
/// </summary>
[System.Serializable]
public class MiscConstants
{
	[System.NonSerialized]
	private static MiscConstants _instance = new MiscConstants();

	/// <summary>
	/// Each upgrade table has five entries, one per level from 0 to 4. All six tables hold the same
	/// prices but are separate arrays, so editing one leaves the others unchanged.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_FUEL_TANK_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_SIDE_TANK_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_CASH_BONUS_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_COIN_RATE_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_FUEL_RATE_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	[System.NonSerialized]
	public static UnityScript.Lang.Array UPGRADE_ROCKET_RATE_COST = new int[5]
	{
		25, 
		150, 
		750, 
		2000, 
		5000
	};

	/// <summary>
	/// This field has no initializer, so it and the other level-0 item costs default to 0, which
	/// makes those items free.
	/// </summary>
	[System.NonSerialized]
	public static int ITEM_AIR_0_COST;

	[System.NonSerialized]
	public static int ITEM_AIR_1_COST = 50;

	[System.NonSerialized]
	public static int ITEM_AIR_2_COST = 750;

	[System.NonSerialized]
	public static int ITEM_AIR_3_COST = 3500;

	[System.NonSerialized]
	public static int ITEM_AIR_4_COST = 7500;

	[System.NonSerialized]
	public static int ITEM_MAIN_0_COST;

	[System.NonSerialized]
	public static int ITEM_MAIN_1_COST = 75;

	[System.NonSerialized]
	public static int ITEM_MAIN_2_COST = 750;

	[System.NonSerialized]
	public static int ITEM_MAIN_3_COST = 3500;

	[System.NonSerialized]
	public static int ITEM_MAIN_4_COST = 7500;

	[System.NonSerialized]
	public static int ITEM_SIDE_0_COST;

	[System.NonSerialized]
	public static int ITEM_SIDE_1_COST = 50;

	[System.NonSerialized]
	public static int ITEM_SIDE_2_COST = 750;

	[System.NonSerialized]
	public static int ITEM_SIDE_3_COST = 3500;

	[System.NonSerialized]
	public static int ITEM_SIDE_4_COST = 7500;

	[System.NonSerialized]
	public static int ITEM_CANON_0_COST;

	[System.NonSerialized]
	public static int ITEM_CANON_1_COST = 250;

	[System.NonSerialized]
	public static int ITEM_CANON_2_COST = 1500;

	[System.NonSerialized]
	public static int ITEM_CANON_3_COST = 3500;

	[System.NonSerialized]
	public static int ITEM_CANON_4_COST = 7500;

	[System.NonSerialized]
	public static double CASH1_BONUS = 1.0;

	[System.NonSerialized]
	public static double CASH2_BONUS = 10.0;

	[System.NonSerialized]
	public static double CASH3_BONUS = 25.0;

	[System.NonSerialized]
	public static double PERFECT_BONUS = 100.0;

	[System.NonSerialized]
	public static double ENEMY_1_HP = 5.0;

	[System.NonSerialized]
	public static double INAPPP_0 = 1000.0;

	[System.NonSerialized]
	public static double INAPPP_1 = 10000.0;

	[System.NonSerialized]
	public static double INAPPP_2 = 50000.0;

	[System.NonSerialized]
	public static double HERO_HP = 100.0;

	/// <summary>
	/// Eight comma-separated numbers kept as one string; nothing in this class parses it.
	/// </summary>
	[System.NonSerialized]
	public static string HERO_XP = "0,10,25,50,100,250,500,1000";

	public MiscConstants()
	{
	}
	public static int GetItemCost(ModelShopItem m)
	{
		// Ids are compared one by one in a fixed order and the first match wins, so two enum
		// entries sharing an id would resolve to the earlier one.
		int itemId = m.id;
		if (itemId == ModelShopItemEnum.ITEM_AIR_0.id)
		{
			return ITEM_AIR_0_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_AIR_1.id)
		{
			return ITEM_AIR_1_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_AIR_2.id)
		{
			return ITEM_AIR_2_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_AIR_3.id)
		{
			return ITEM_AIR_3_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_AIR_4.id)
		{
			return ITEM_AIR_4_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_MAIN_0.id)
		{
			return ITEM_MAIN_0_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_MAIN_1.id)
		{
			return ITEM_MAIN_1_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_MAIN_2.id)
		{
			return ITEM_MAIN_2_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_MAIN_3.id)
		{
			return ITEM_MAIN_3_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_MAIN_4.id)
		{
			return ITEM_MAIN_4_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_SIDE_0.id)
		{
			return ITEM_SIDE_0_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_SIDE_1.id)
		{
			return ITEM_SIDE_1_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_SIDE_2.id)
		{
			return ITEM_SIDE_2_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_SIDE_3.id)
		{
			return ITEM_SIDE_3_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_SIDE_4.id)
		{
			return ITEM_SIDE_4_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_CANON_0.id)
		{
			return ITEM_CANON_0_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_CANON_1.id)
		{
			return ITEM_CANON_1_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_CANON_2.id)
		{
			return ITEM_CANON_2_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_CANON_3.id)
		{
			return ITEM_CANON_3_COST;
		}
		if (itemId == ModelShopItemEnum.ITEM_CANON_4.id)
		{
			return ITEM_CANON_4_COST;
		}
		return 0;
	}
	public static int GetUpgradeCost(MetaUpgradeItem m)
	{
		// The upgrade's lvl picks the slot: lvl 0 costs 25, lvl 2 costs 750 and lvl 4 costs 5000.
		// The five-slot tables have no entry for levels above 4.
		int upgradeId = m.modelShopUpgrade.id;
		if (upgradeId == ModelUpgradeEnum.UPGRADE_FUEL_TANK.id)
		{
			return (int)UPGRADE_FUEL_TANK_COST[m.lvl];
		}
		if (upgradeId == ModelUpgradeEnum.UPGRADE_SIDE_TANK.id)
		{
			return (int)UPGRADE_SIDE_TANK_COST[m.lvl];
		}
		if (upgradeId == ModelUpgradeEnum.UPGRADE_CASH_BONUS.id)
		{
			return (int)UPGRADE_CASH_BONUS_COST[m.lvl];
		}
		if (upgradeId == ModelUpgradeEnum.UPGRADE_COIN_RATE.id)
		{
			return (int)UPGRADE_COIN_RATE_COST[m.lvl];
		}
		if (upgradeId == ModelUpgradeEnum.UPGRADE_FUEL_RATE.id)
		{
			return (int)UPGRADE_FUEL_RATE_COST[m.lvl];
		}
		if (upgradeId == ModelUpgradeEnum.UPGRADE_ROCKET_RATE.id)
		{
			return (int)UPGRADE_ROCKET_RATE_COST[m.lvl];
		}
		// An upgrade model matching none of the six ids costs 0.
		return 0;
	}
	public static MiscConstants getInstance()
	{
		return _instance;
	}
}
