/*
 * Registry of every shop item, built once by the static constructor. Each step takes the next
 * value of the _id counter and passes it to Create, which builds a ModelShopItem and appends it to
 * ALL, so ids run 0 to 19 in declaration order and each item's index in ALL equals its id. Items
 * come in four groups of five that share one title id; icons run 1 to 20 and in-game frames 1 to 5
 * within each group. GetFromId scans ALL, and GetNum returns the counter, which ends at 20.
 */
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ModelShopItemEnum
{
	[NonSerialized]
	private static int _id;

	[NonSerialized]
	public static Array ALL;

	[NonSerialized]
	public static ModelShopItem NULL;

	[NonSerialized]
	public static ModelShopItem ITEM_AIR_0;

	[NonSerialized]
	public static ModelShopItem ITEM_AIR_1;

	[NonSerialized]
	public static ModelShopItem ITEM_AIR_2;

	[NonSerialized]
	public static ModelShopItem ITEM_AIR_3;

	[NonSerialized]
	public static ModelShopItem ITEM_AIR_4;

	[NonSerialized]
	public static ModelShopItem ITEM_MAIN_0;

	[NonSerialized]
	public static ModelShopItem ITEM_MAIN_1;

	[NonSerialized]
	public static ModelShopItem ITEM_MAIN_2;

	[NonSerialized]
	public static ModelShopItem ITEM_MAIN_3;

	[NonSerialized]
	public static ModelShopItem ITEM_MAIN_4;

	[NonSerialized]
	public static ModelShopItem ITEM_SIDE_0;

	[NonSerialized]
	public static ModelShopItem ITEM_SIDE_1;

	[NonSerialized]
	public static ModelShopItem ITEM_SIDE_2;

	[NonSerialized]
	public static ModelShopItem ITEM_SIDE_3;

	[NonSerialized]
	public static ModelShopItem ITEM_SIDE_4;

	[NonSerialized]
	public static ModelShopItem ITEM_CANON_0;

	[NonSerialized]
	public static ModelShopItem ITEM_CANON_1;

	[NonSerialized]
	public static ModelShopItem ITEM_CANON_2;

	[NonSerialized]
	public static ModelShopItem ITEM_CANON_3;

	[NonSerialized]
	public static ModelShopItem ITEM_CANON_4;

	static ModelShopItemEnum()
	{
		// ALL must exist before the first Create, which pushes into it.
		ALL = new Array();
		// Placeholder with all fields -1, kept out of ALL; GetFromId returns it when no id
		// matches.
		NULL = new ModelShopItem(-1, -1, -1, -1);
		// Post-increment: id takes the current counter (0 here) and _id moves to 1; the same pair
		// repeats before each Create.
		int id = _id;
		_id = id + 1;
		ITEM_AIR_0 = Create(id, SK_TextFactory.ID_ITEM_AIR_0, 1, 1);
		id = _id;
		_id = id + 1;
		ITEM_AIR_1 = Create(id, SK_TextFactory.ID_ITEM_AIR_0, 2, 2);
		id = _id;
		_id = id + 1;
		ITEM_AIR_2 = Create(id, SK_TextFactory.ID_ITEM_AIR_0, 3, 3);
		id = _id;
		_id = id + 1;
		ITEM_AIR_3 = Create(id, SK_TextFactory.ID_ITEM_AIR_0, 4, 4);
		id = _id;
		_id = id + 1;
		ITEM_AIR_4 = Create(id, SK_TextFactory.ID_ITEM_AIR_0, 5, 5);
		id = _id;
		_id = id + 1;
		ITEM_MAIN_0 = Create(id, SK_TextFactory.ID_ITEM_MAIN_0, 6, 1);
		id = _id;
		_id = id + 1;
		ITEM_MAIN_1 = Create(id, SK_TextFactory.ID_ITEM_MAIN_0, 7, 2);
		id = _id;
		_id = id + 1;
		ITEM_MAIN_2 = Create(id, SK_TextFactory.ID_ITEM_MAIN_0, 8, 3);
		id = _id;
		_id = id + 1;
		ITEM_MAIN_3 = Create(id, SK_TextFactory.ID_ITEM_MAIN_0, 9, 4);
		id = _id;
		_id = id + 1;
		ITEM_MAIN_4 = Create(id, SK_TextFactory.ID_ITEM_MAIN_0, 10, 5);
		id = _id;
		_id = id + 1;
		ITEM_SIDE_0 = Create(id, SK_TextFactory.ID_ITEM_SIDE_0, 11, 1);
		id = _id;
		_id = id + 1;
		ITEM_SIDE_1 = Create(id, SK_TextFactory.ID_ITEM_SIDE_0, 12, 2);
		id = _id;
		_id = id + 1;
		ITEM_SIDE_2 = Create(id, SK_TextFactory.ID_ITEM_SIDE_0, 13, 3);
		id = _id;
		_id = id + 1;
		ITEM_SIDE_3 = Create(id, SK_TextFactory.ID_ITEM_SIDE_0, 14, 4);
		id = _id;
		_id = id + 1;
		ITEM_SIDE_4 = Create(id, SK_TextFactory.ID_ITEM_SIDE_0, 15, 5);
		id = _id;
		_id = id + 1;
		ITEM_CANON_0 = Create(id, SK_TextFactory.ID_ITEM_LAUNCH_0, 16, 1);
		id = _id;
		_id = id + 1;
		ITEM_CANON_1 = Create(id, SK_TextFactory.ID_ITEM_LAUNCH_0, 17, 2);
		id = _id;
		_id = id + 1;
		ITEM_CANON_2 = Create(id, SK_TextFactory.ID_ITEM_LAUNCH_0, 18, 3);
		id = _id;
		_id = id + 1;
		ITEM_CANON_3 = Create(id, SK_TextFactory.ID_ITEM_LAUNCH_0, 19, 4);
		id = _id;
		_id = id + 1;
		ITEM_CANON_4 = Create(id, SK_TextFactory.ID_ITEM_LAUNCH_0, 20, 5);
	}

	public static ModelShopItem Create(int id, int titleId, int iconFrame, int frameIngame)
	{
		ModelShopItem modelShopItem = new ModelShopItem(id, titleId, iconFrame, frameIngame);
		ALL.push(modelShopItem);
		return modelShopItem;
	}

	public static ModelShopItem GetFromId(int id)
	{
		// Linear scan returning the first item with the id: GetFromId(7) gives ITEM_MAIN_2, and
		// GetFromId(25) gives NULL.
		for (int i = 0; i < ALL.length; i++)
		{
			object obj = ALL[i];
			if (!(obj is ModelShopItem))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(ModelShopItem));
			}
			ModelShopItem modelShopItem = (ModelShopItem)obj;
			if (id == modelShopItem.id)
			{
				return modelShopItem;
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
