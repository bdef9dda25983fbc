/*
 * Actor manager for items that places their animations in the layer's item container.
 */
using System;
using UnityScript.Lang;


[Serializable]
public class ItemManager : ActorManager {
	public ItemManager(Game context, ItemFactory itemFactory) : base( LevelLayer.ITEM_PART_ID, itemFactory, typeof(MetaActor), typeof(Actor), context, "Item" ) { }
}
