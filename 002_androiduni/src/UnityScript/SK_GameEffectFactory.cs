/*
 * Registers ExplosionBranch and FxCloud after the base effect classes and keeps their ids so
 * SK_GameEffectManager can request them.
 */
using System;

[Serializable]
public class SK_GameEffectFactory : GameEffectFactory
{
	[NonSerialized]
	public static int ID_FX_EXPLOSION_BRANCH;
	[NonSerialized]
	public static int ID_FX_CLOUD;
	public SK_GameEffectFactory()
	{
	}
	protected override void AddGameClass()
	{
		base.AddGameClass();
		ID_FX_EXPLOSION_BRANCH = PushClassLink(typeof(ExplosionBranch));
		ID_FX_CLOUD = PushClassLink(typeof(FxCloud));
	}
}
