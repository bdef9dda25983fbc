/*
 * Weapon factory whose constructor calls two hooks, both with empty bodies here.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponFactory : ObjectFactory
{
	public WeaponFactory()
	{
		this.AddGameClass();
		this.AddEngineClass();
	}

	protected virtual void AddGameClass()
	{
	}
	
	private void AddEngineClass()
	{
	}
}
