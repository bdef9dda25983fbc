/*
 * Holds actor meta data back until it comes near the camera. AddMetaActor queues the meta data.
 * Each Update tests every queued position against the camera's field of view with a 50-unit margin
 * on both axes, and for a position inside it creates the actor through the inherited CreateActor
 * and drops it from the queue. DestroyAll also frees the meta data of actors that were never
 * created.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AddInSightActorManager : ActorManager {
	private Array _metaActorsNotInSight;
	private Point _point;
	
	public AddInSightActorManager(int idLayerContainer, ObjectFactory objFactory, Type metaObjectClass, Type factoryObjectClass, Game context, string name) : base(idLayerContainer, objFactory, metaObjectClass, factoryObjectClass, context, name) {
		_metaActorsNotInSight = new Array();
		_point = new Point();
	}
	
	public override void DestroyAll() {
		base.DestroyAll();
		while( _metaActorsNotInSight.length > 0 ) {
			MetaActor metaActor = _metaActorsNotInSight.shift() as MetaActor;
			MetaManager.getinstance().DestroyMetaData(metaActor);
		}
	}
	
	public virtual void AddMetaActor(MetaActor metaActor) { _metaActorsNotInSight.push(metaActor); } 
	
	
	public virtual void Update() {
		for(int i = 0; i < _metaActorsNotInSight.length; i ++) {
			MetaActor mActor = _metaActorsNotInSight[i] as MetaActor;
			
			_point.x = mActor.x;
			_point.y = mActor.y;
			
			if( context.camera.IsPointInFieldOfView(_point,  mActor.metaLayer.factoryObject as LevelLayer, creationOffsetCamX, creationOffsetCamY ) ) {
				CreateActor(mActor);
				_metaActorsNotInSight.splice(i, 1);
				// Steps the index back because splice shifted the next entry into slot i; without
				// this, that entry would be skipped on this pass.
				i--;
			}
		}		
	}
	
	public virtual Array metaActorsNotInSight { get { return _metaActorsNotInSight; } }
	
	protected virtual int creationOffsetCamX{ get { return 50; } }
	protected virtual int creationOffsetCamY{ get { return 50; } }
}
