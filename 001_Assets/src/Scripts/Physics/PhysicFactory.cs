/*
 * Registers the five engine physics classes with the base factory and keeps the id PushClassLink
 * returns for each. These ids are exposed so that PhysicManager can stamp the right instanceType
 * on a meta object before calling Create. The constructor calls AddGameClass first, so a subclass
 * override registers its classes before the engine ones.
 */
using System;

//////////////////////////////////////////////////////
//
//	PhysicFactory
//
//	Factory des objets physique ; on ne peut creer des FactoryObjects
// que via la factory
//
//////////////////////////////////////////////////////

[Serializable]

public class PhysicFactory	:	ObjectFactory
{
	private	int _instanceActor;
	private	int _instanceCircle;
	private	int _instanceCircleCollision;
	private	int _instanceLine;	
	private	int _instanceLineCollision;

	public PhysicFactory()
	{
		AddGameClass();
		AddEngineClass();
	}

	protected
	virtual void AddGameClass()
	{
	}
	
	private
	void AddEngineClass()
	{
		_instanceActor				=	PushClassLink(typeof(Actor));	
		_instanceCircle				=	PushClassLink(typeof(Circle));
		_instanceCircleCollision	=	PushClassLink(typeof(CircleCollision));
		_instanceLine				=	PushClassLink(typeof(Line));
		_instanceLineCollision		=	PushClassLink(typeof(LineCollision));
	}

	public virtual int ID_ACTOR{	get{	return _instanceActor;		}	}
	public virtual int ID_CIRCLE{	get{	return _instanceCircle;		}	}
	public virtual int ID_CIRCLE_COLLISION{	get{	return _instanceCircleCollision;	}	}
	public virtual int ID_LINE{	get{	return _instanceLine;		}	}
	public virtual int ID_LINE_COLLISION{	get{	return _instanceLineCollision;	}	}
}
