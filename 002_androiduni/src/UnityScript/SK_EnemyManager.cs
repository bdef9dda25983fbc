/*
 * Enemy manager that builds enemy descriptors on the action layer, with the enemy team facing the
 * ally team.
 */
using System;

[Serializable]
public class SK_EnemyManager : EnemyManager
{
	public SK_EnemyManager(Game context, EnemyFactory enemyFactory) : base(context, enemyFactory)
	{
	}
	public virtual MetaMKActor CreateMetaEnemy(int instanceType, int x, int y, int vx, int vy, int hp, MetaBehavior metaBehavior)
	{
		// hp is passed before vx and vy here, which differs from this method's own parameter
		// order.
		return SK_MetaManager.getTypedInstance().CreateCustomMetaMKActor(SK_MetaFactory.ID_META_MK_ACTOR, instanceType, x, y, hp, vx, vy, context.teamFactory.ENEMY1_TEAM, context.teamFactory.ALLY1_TEAM, context.actionLayer.metaLayer, metaBehavior);
	}
}
