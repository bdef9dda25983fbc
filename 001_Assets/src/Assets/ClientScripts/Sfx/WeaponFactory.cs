using System;
using UnityEngine;

[Serializable]
public class WeaponFactory : ObjectFactory
{
	public WeaponFactory()
	{
		WeaponFactory weaponFactory;

		weaponFactory = this;
		weaponFactory.AddGameClass();
		weaponFactory.AddEngineClass();
	}

	protected virtual void AddGameClass()
	{
	}
	
	private void AddEngineClass()
	{
	}
}
