/*
 * Registry of the six upgrades, filled once by the static constructor: each step takes the next
 * _id value, so ids run 0 to 5 in declaration order with icon frames 1 to 6, and Create appends
 * the model to ALL. GetFromId scans ALL for an id and falls back to NULL; GetNum returns the
 * counter, 6 after setup.
 */
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ModelUpgradeEnum
{
	[NonSerialized]
	private static int _id;

	[NonSerialized]
	public static Array ALL;

	[NonSerialized]
	public static ModelUpgrade NULL;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_FUEL_TANK;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_SIDE_TANK;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_CASH_BONUS;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_COIN_RATE;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_FUEL_RATE;

	[NonSerialized]
	public static ModelUpgrade UPGRADE_ROCKET_RATE;

	static ModelUpgradeEnum()
	{
		ALL = new Array();
		// Placeholder with all fields -1; not in ALL.
		NULL = new ModelUpgrade(-1, -1, -1);
		int id = _id;
		_id = id + 1;
		UPGRADE_FUEL_TANK = Create(id, SK_TextFactory.ID_UPGRADE_FUEL_TANK, 1);
		id = _id;
		_id = id + 1;
		UPGRADE_SIDE_TANK = Create(id, SK_TextFactory.ID_UPGRADE_SIDE_TANK, 2);
		id = _id;
		_id = id + 1;
		UPGRADE_CASH_BONUS = Create(id, SK_TextFactory.ID_UPGRADE_CASH_BONUS, 3);
		id = _id;
		_id = id + 1;
		UPGRADE_COIN_RATE = Create(id, SK_TextFactory.ID_UPGRADE_COIN_RATE, 4);
		id = _id;
		_id = id + 1;
		UPGRADE_FUEL_RATE = Create(id, SK_TextFactory.ID_UPGRADE_FUEL_RATE, 5);
		id = _id;
		_id = id + 1;
		UPGRADE_ROCKET_RATE = Create(id, SK_TextFactory.ID_UPGRADE_ROCKET_RATE, 6);
	}

	public static ModelUpgrade Create(int id, int titleId, int iconFrame)
	{
		ModelUpgrade modelUpgrade = new ModelUpgrade(id, titleId, iconFrame);
		ALL.push(modelUpgrade);
		return modelUpgrade;
	}

	public static ModelUpgrade GetFromId(int id)
	{
		// First match wins: GetFromId(3) gives UPGRADE_COIN_RATE, and GetFromId(9) gives NULL.
		for (int i = 0; i < ALL.length; i++)
		{
			object obj = ALL[i];
			if (!(obj is ModelUpgrade))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(ModelUpgrade));
			}
			ModelUpgrade modelUpgrade = (ModelUpgrade)obj;
			if (id == modelUpgrade.id)
			{
				return modelUpgrade;
			}
		}
		return NULL;
	}

	public static int GetNum()
	{
		// Direct Create calls do not advance this count.
		return _id;
	}
}
