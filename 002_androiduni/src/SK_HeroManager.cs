/*
 * Builds the player's hero description: CreateMetaHero makes a player-driven behavior, then asks
 * the meta manager for a hero actor at (x, y) with full hero health, allied against the first
 * enemy team.
 */
using UnityEngine;

[System.Serializable]
public class SK_HeroManager :HeroManager
{
	public SK_HeroManager(Game context, ObjectFactory heroFactory)
		: base(context, heroFactory)
	{
	
	}
	
	public virtual MetaMKHero CreateMetaHero(int x, int y)
	{
		MetaBehavior mIA = SK_MetaManager.getTypedInstance().CreateMetaBehavior(SK_BehaviorFactory.ID_BEHAVIOR_PLAYER, null);
		return SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_HERO, SK_HeroFactory.ID_HERO, x, y, (int)MiscConstants.HERO_HP, 0, 0, context.teamFactory.ALLY1_TEAM, context.teamFactory.ENEMY1_TEAM, context.actionLayer.metaLayer, mIA) as MetaMKHero;
	}
}
