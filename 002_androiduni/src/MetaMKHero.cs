/*
 * Hero metadata that adds a weapon slot to MetaMKActor, cleared to null after the base Init.
 */
using System;

[Serializable]
public class MetaMKHero : MetaMKActor
{
	private MetaWeapon _metaWeapon;

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_metaWeapon = null;
	}

	public virtual MetaWeapon metaWeapon
	{
		get { return _metaWeapon; }
		set { _metaWeapon = value; }
	}
}
