using System;
using UnityEngine;

[Serializable]
public class WeaponManager : FactoryObjectManager
{
	public WeaponManager(Game context, WeaponFactory objFactory) : base(objFactory, typeof(MetaWeapon), typeof(Weapon), context, "Weapon")
	{
	}

	public virtual Weapon CreateWeapon(MetaWeapon metaWeapon)
	{
		WeaponManager weaponManager;

		weaponManager = this;
		return weaponManager.Create(metaWeapon) as Weapon;
	}

	public virtual void DestroyWeapon(Weapon weapon)
	{
		WeaponManager weaponManager;

		weaponManager = this;
		weaponManager.Destroy(weapon);
	}
}
