/*
 * Registers AmmoMelee with the object factory and keeps the class id it gets back, exposed as
 * ID_AMMO_MELEE.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class AmmoFactory : ObjectFactory
{
	private int _ammoMelee;

	public AmmoFactory()
	{
		AddGameClass();
		AddEngineClass();
	}

	 /// <summary>
	 /// Empty hook for subclasses; the constructor runs it before AddEngineClass.
	 /// </summary>
	 protected virtual void AddGameClass()
	{
	}

	private void AddEngineClass()
	{
		_ammoMelee = PushClassLink(typeof(AmmoMelee));
	}

	 public virtual int ID_AMMO_MELEE
	{
		get
		{
			return _ammoMelee;
		}
	}
}
