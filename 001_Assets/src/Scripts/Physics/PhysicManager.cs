/*
 * Creates and destroys physics objects. Each creation method builds a meta object or takes one
 * from the caller, and sets its instanceType to the matching PhysicFactory id. It then passes the
 * meta to the base Create and casts the result to the expected type. The constructor stores the
 * newest manager in a static field, which getinstance returns. Line.GetNormLine reaches the
 * manager through that field.
 */
using System;

//////////////////////////////////////////////////////
//
//	PhysicManager
//
//	manager des objets du monde phyique: classe
// héritant de FactoryObjectManager
//
//////////////////////////////////////////////////////

[Serializable]

public class PhysicManager	:	FactoryObjectManager
{
	//needed because we're not in a static class.
	[NonSerialized]
	public static PhysicManager instance;
	
	public PhysicManager( Game context, PhysicFactory physiqueFactory )
		: base(physiqueFactory, typeof(MetaObject), typeof(FactoryObject), context, "Physics")
	{
		if(instance != null)
			new Error("Instance already made, call PhysicManager.instance");
		instance = this;
	}

	public virtual Actor CreateActor(	MetaLayer metaLayer )
	{
		MetaActor metaActor = MetaManager.getinstance().CreateMetaActor(metaLayer);
		metaActor.instanceType = (factory as PhysicFactory).ID_ACTOR;
		return Create(metaActor) as Actor;
	}
	
	/// <summary>
	/// The FromMeta variants overwrite whatever instanceType the caller's meta held, so the object
	/// created is the class registered under ID_CIRCLE or ID_LINE.
	/// </summary>
	public virtual Circle CreateCircleFromMeta( MetaCircle metaCircle )
	{
		metaCircle.instanceType = (factory as PhysicFactory).ID_CIRCLE;
		return Create( metaCircle ) as Circle;
	}

	public virtual Line CreateLineFromMeta( MetaLine metaLine )
	{
		metaLine.instanceType = (factory as PhysicFactory).ID_LINE;
		return Create( metaLine ) as Line;
	}

	public virtual Circle CreateCircle(	float x, 
				float y, 
				float rayon
			)
	{
		// Passes -180 and 180 as the detection bounds, which the five-argument overload stores on
		// the meta as angleDetectStart and angleDetectEnd.
		return CreateCircle(x,y,rayon,-180,180);
	}
	
	public virtual Circle CreateCircle(	float x, 
				float y, 
				float rayon,
				float angleStart,
				float angleEnd
			)
	{
		MetaCircle metaCircle = MetaManager.getinstance().CreateMetaCircle(x, y, rayon);
		metaCircle.instanceType = (factory as PhysicFactory).ID_CIRCLE;
		metaCircle.angleDetectStart = angleStart;
		metaCircle.angleDetectEnd = angleEnd;
		return Create( metaCircle ) as Circle;
	}

	public virtual CircleCollision CreateCircleCollision(	float x, 
				float y, 
				float rayon,
				IHeurtableContainer owner
			)
	{
		MetaCircleCollision metaCircleCollision = MetaManager.getinstance().CreateMetaCircleCollision(x, y, rayon);

		metaCircleCollision.instanceType = (factory as PhysicFactory).ID_CIRCLE_COLLISION;
		
		// The owner is set on the meta before Create, so it is already present when the object is
		// built from that meta.
		metaCircleCollision.owner = owner;

		return Create( metaCircleCollision ) as CircleCollision;
	}

	/// <summary>
	/// The arguments go x1, x2, y1, y2 rather than point by point, matching the order of
	/// MetaManager.CreateMetaLine and of the call in Line.GetNormLine.
	/// </summary>
	public virtual Line CreateLine(	float x1,
				float x2,
				float y1,
				float y2,
				bool canDrop, 
				bool canWallKick
			)
	{
		MetaLine metaLine = MetaManager.getinstance().CreateMetaLine(x1, x2, y1, y2, canDrop, canWallKick);
		
		metaLine.instanceType = (factory as PhysicFactory).ID_LINE;
		
		return Create( metaLine ) as Line;
	}
	
	public virtual LineCollision CreateLineCollision(	float x1,
				float x2,
				float y1,
				float y2,
				bool canDrop, 
				bool canWallKick,
				IHeurtableContainer owner
			)
	{
		MetaLineCollision metaLine = MetaManager.getinstance().CreateMetaLineCollision(x1, x2, y1, y2, canDrop, canWallKick, owner);
		
		metaLine.instanceType = (factory as PhysicFactory).ID_LINE_COLLISION;
		
		return Create( metaLine ) as LineCollision;
	}
	
	public virtual void DestroyPhysicObject(FactoryObject physicObj)
	{
		Destroy(physicObj);
	}
	
	public static PhysicManager getinstance()
	{
		return instance;
	}
}
