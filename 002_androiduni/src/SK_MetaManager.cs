/*
 * Meta manager that builds fully set MetaMKActor metadata in one call and gives typed access to
 * the shared instance.
 */
using System;

[Serializable]
public class SK_MetaManager : MetaManager
{
	public SK_MetaManager(Game context, MetaFactory metaFactory)
		: base(context, metaFactory)
	{
	}

	public virtual MetaMKActor CreateCustomMetaMKActor(int metaDataFactoryId, int logicInstanceFactoryId, int px, int py, int hp, int vx, int vy, int team, int targetTeam, MetaLayer metaLayer, MetaBehavior metaBehavior)
	{
		// The factory id must yield a MetaMKActor; otherwise the as-cast gives null and the next
		// line throws.
		MetaMKActor metaMKActor = CreateMetaData(metaDataFactoryId) as MetaMKActor;
		metaMKActor.instanceType = logicInstanceFactoryId;
		metaMKActor.hp = hp;
		metaMKActor.x = (float)px;
		metaMKActor.y = (float)py;
		metaMKActor.vx = (float)vx;
		metaMKActor.vy = (float)vy;
		metaMKActor.team = team;
		metaMKActor.targetTeam = targetTeam;
		metaMKActor.metaBehavior = metaBehavior;
		metaMKActor.metaLayer = metaLayer;
		return metaMKActor;
	}

	public static SK_MetaManager getTypedInstance()
	{
		// Returns null if the shared instance is not an SK_MetaManager.
		return MetaManager.instance as SK_MetaManager;
	}
}
