/*
 * Registers Hero with the factory when game classes are added and stores its link id in ID_HERO.
 */
using UnityEngine;

[System.Serializable]
public class SK_HeroFactory :HeroFactory
{
	[System.NonSerialized]
	public static int ID_HERO;
	
	[System.NonSerialized]
	private static SK_HeroFactory _instance;
	
	public SK_HeroFactory()
	{
		_instance = this;
	}
	
	protected override void  AddGameClass()
	{
		base.AddGameClass();
		ID_HERO = PushClassLink(typeof(Hero));
		
	}
}
