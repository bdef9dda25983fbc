/*
 * Typed wrapper over FactoryObjectManager for MetaWeapon and Weapon, registered under "Weapon";
 * created objects are cast to Weapon.
 */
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
		return this.Create(metaWeapon) as Weapon;
	}

	public virtual void DestroyWeapon(Weapon weapon)
	{
		this.Destroy(weapon);
	}
}
