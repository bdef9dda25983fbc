/*
 * Spawns bonus items. Each Spawn method builds MetaMKActor metadata through SK_MetaManager with
 * the matching item class id from SK_ItemFactory, then hands it to the base CreateActor. All five
 * use the same setup: the given position, 0 hp, a random velocity, the ally item team, no target
 * team, the action layer and no behavior.
 */
using System;

[Serializable]
public class SK_ItemManager : ItemManager
{
	public SK_ItemManager(Game context, ItemFactory itemFactory)
		: base(context, itemFactory)
	{
	}

	public virtual void SpawnCashBonus1(int px, int py)
	{
		// Each velocity part is random in about -50 to 50: a random value of 0.73 gives 73 - 50 =
		// 23. Truncation toward zero makes 0 come up twice as often as other values.
		MetaMKActor metaMKActor = SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, SK_ItemFactory.ID_ITEM_CASH1, px, py, 0, (int)(Math.random() * 100.0 - 50.0), (int)(Math.random() * 100.0 - 50.0), context.teamFactory.ALLY_ITEM_TEAM, -1, context.actionLayer.metaLayer, null);
		CreateActor(metaMKActor);
	}

	public virtual void SpawnCashBonus2(int px, int py)
	{
		MetaMKActor metaMKActor = SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, SK_ItemFactory.ID_ITEM_CASH2, px, py, 0, (int)(Math.random() * 100.0 - 50.0), (int)(Math.random() * 100.0 - 50.0), context.teamFactory.ALLY_ITEM_TEAM, -1, context.actionLayer.metaLayer, null);
		CreateActor(metaMKActor);
	}

	public virtual void SpawnCashBonus3(int px, int py)
	{
		MetaMKActor metaMKActor = SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, SK_ItemFactory.ID_ITEM_CASH3, px, py, 0, (int)(Math.random() * 100.0 - 50.0), (int)(Math.random() * 100.0 - 50.0), context.teamFactory.ALLY_ITEM_TEAM, -1, context.actionLayer.metaLayer, null);
		CreateActor(metaMKActor);
	}

	public virtual void SpawnFuelBonus(int px, int py)
	{
		MetaMKActor metaMKActor = SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, SK_ItemFactory.ID_ITEM_FUEL, px, py, 0, (int)(Math.random() * 100.0 - 50.0), (int)(Math.random() * 100.0 - 50.0), context.teamFactory.ALLY_ITEM_TEAM, -1, context.actionLayer.metaLayer, null);
		CreateActor(metaMKActor);
	}

	public virtual void SpawnRocket(int px, int py)
	{
		// Same layout as the cash spawns; only the item class id differs.
		MetaMKActor metaMKActor = SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, SK_ItemFactory.ID_ITEM_ROCKET, px, py, 0, (int)(Math.random() * 100.0 - 50.0), (int)(Math.random() * 100.0 - 50.0), context.teamFactory.ALLY_ITEM_TEAM, -1, context.actionLayer.metaLayer, null);
		CreateActor(metaMKActor);
	}
}
