/*
 * Level event that only passes Init and UpdateLevel through to its base class.
 */
using System;

[Serializable]
public class LevelEvent1 : SK_LevelEvent
{
	public override void Init(MetaObject metaLevelEvent, Game context)
	{
		base.Init(metaLevelEvent, context);
	}

	public override void UpdateLevel(Game context)
	{
		base.UpdateLevel(context);
	}
}
