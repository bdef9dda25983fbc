/*
 * Manages hero actors of types MetaActor and Actor. A created hero is attached to its level
 * layer's hero container and registered with the game's updates and the camera, and removal runs
 * in reverse order. The first active hero is treated as player one.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HeroManager : FactoryObjectManager {
	public HeroManager(Game context, ObjectFactory heroFactory) : base( heroFactory, typeof(MetaActor), typeof(Actor), context, "Hero" ) { }
	
	public virtual Actor CreateHero(MetaActor metaHero) {
		Actor hero = Create( metaHero ) as Actor;
		
		LevelLayer associatedLevelLayer = metaHero.metaLayer.factoryObject as LevelLayer;
		associatedLevelLayer.GetHeroContainer().addChild( hero.animationContainer );
		
		context.AddUpdatable( hero );
		context.camera.AddActeur( hero );
		
		return hero;
	}
	
	public virtual void DestroyHero(Actor hero) {
		Utils.LazyRemoveFromParent( hero.animationContainer );
		context.camera.RemoveActeur( hero );
		context.RemoveUpdatable( hero );
		Destroy( hero );
	}

	/// <summary>
	/// Returns null when no hero is active.
	/// </summary>
	public virtual Actor GetPlayer1() { 
		return (numActive > 0) ? activeFactoryObjects[0] as Actor : null;
	}
	
	public virtual void DestroyAllHero(){
		while( numActive > 0 ) DestroyHero( activeFactoryObjects[0] as Actor );
	}
}
