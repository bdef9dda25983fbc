/*
 * Creates and removes actors for one layer container. CreateActor builds an Actor from its meta
 * data through the base manager and attaches its animation container to the container with the
 * stored id in the actor's level layer. It then registers the actor with the game's update list
 * and the camera. DestroyActor undoes these steps in reverse before handing the object back to the
 * base manager.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ActorManager : FactoryObjectManager {
	private int _idLayerContainer;
	
	public ActorManager(int idLayerContainer, ObjectFactory objFactory, Type metaObjectClass, Type factoryObjectClass, Game context, string name) : base( objFactory, metaObjectClass, factoryObjectClass, context, name ) {
		_idLayerContainer = idLayerContainer;
	}
	
	
	public virtual Actor CreateActor(MetaActor metaActor) {
		Actor actor = Create( metaActor ) as Actor;
		
		LevelLayer associatedLevelLayer = metaActor.metaLayer.factoryObject as LevelLayer;
		associatedLevelLayer.GetContainerById( _idLayerContainer ).addChild( actor.animationContainer );
		
		context.AddUpdatable( actor );
		context.camera.AddActeur( actor );
		
		return actor;
	}
	
	public virtual void DestroyActor(Actor actor) {
		Utils.LazyRemoveFromParent( actor.animationContainer );
		context.camera.RemoveActeur( actor );
		context.RemoveUpdatable( actor );
		Destroy( actor );
	}
	
	/// <summary>
	/// Always destroys index 0 because DestroyActor removes that actor from the active list and the
	/// rest shift down; the loop ends once the list is empty.
	/// </summary>
	public virtual void DestroyAll(  )  {
		while( numActive > 0 ) 	DestroyActor( activeFactoryObjects[0] as Actor );
	}
	
	public virtual int idLayerContainer{ get { return _idLayerContainer; } }
}
