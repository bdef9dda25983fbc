/*
 * Spawns explosion particles and clouds. Each method builds a MetaGameEffect descriptor through
 * MetaManager with an id from SK_GameEffectFactory and adjusts its position and velocity. The base
 * CreateGameEffect then creates the effect.
 */
using System;

[Serializable]
public class SK_GameEffectManager : GameEffectManager
{
	public SK_GameEffectManager(Game context, GameEffectFactory gameEffectFactory) : base(context, gameEffectFactory)
	{
	}
	public virtual void CreateRocketExplosion(int px, int py, int vy, double prctTint)
	{
		for (int i = 0; i < 2; i++)
		{
			// The int cast truncates toward zero, so force is in practice -4 to 4. For example, a
			// random 0.87 gives 3.7 and a force of 3.
			CreateExplosionRocket(px, py, (int)(Math.random() * 10 - 5), vy, prctTint);
		}
	}
	public virtual void CreateBigExplosion(int px, int py)
	{
		for (int i = 0; i < 10; i++)
		{
			CreateExplosionBranch(px, py, (int)(Math.random() * 10 - 5));
		}
	}
	public virtual void CreateSmallExplosion(int px, int py)
	{
		for (int i = 0; i < 5; i++)
		{
			CreateExplosionBranch(px, py, (int)(Math.random() * 6 - 3));
		}
	}
	private ExplosionBranch CreateExplosionBranch(int px, int py, int force)
	{
		MetaGameEffect me = MetaManager.getinstance().CreateMetaGameEffect(SK_GameEffectFactory.ID_FX_EXPLOSION_BRANCH, -1, GameEffectContainerId.ABOVE, px, py, -1, false, context.actionLayer.metaLayer);
		// The direction is random over a full turn and multiplied by force; a negative force sends
		// the particle the opposite way.
		double r = Math.random() * 360;
		me.vx = EquationVecto.MyCos((float)r) * force;
		me.vy = EquationVecto.MySin((float)r) * force;
		me.x += Math.random() * 10 - 5;
		me.y += Math.random() * 10 - 5;
		ExplosionBranch expl = CreateGameEffect(me) as ExplosionBranch;
		expl.SetPrct(0);
		return expl;
	}
	private ExplosionBranch CreateExplosionRocket(int px, int py, int force, int vy, double prctTint)
	{
		MetaGameEffect me = MetaManager.getinstance().CreateMetaGameEffect(SK_GameEffectFactory.ID_FX_EXPLOSION_BRANCH, -1, GameEffectContainerId.BELOW, px, py, -1, false, context.actionLayer.metaLayer);
		// Rocket particles spread over only a quarter turn, inherit vy in their velocity and start
		// shifted by -vy.
		double r = Math.random() * 90;
		me.vx = EquationVecto.MyCos((float)r) * force;
		me.vy = vy + EquationVecto.MySin((float)r) * force;
		me.x += Math.random() * 10 - 5;
		me.y -= vy;
		ExplosionBranch expl = CreateGameEffect(me) as ExplosionBranch;
		// prctTint picks the still frame, so a rocket particle can start mid-animation, whereas a
		// branch particle starts at frame 1.
		expl.SetPrct(prctTint);
		return expl;
	}
	public virtual FxCloud CreateCloud(int px, int py)
	{
		MetaGameEffect me = MetaManager.getinstance().CreateMetaGameEffect(SK_GameEffectFactory.ID_FX_CLOUD, -1, GameEffectContainerId.BELOW, px, py, -1, false, context.actionLayer.metaLayer);
		return CreateGameEffect(me) as FxCloud;
	}
}
