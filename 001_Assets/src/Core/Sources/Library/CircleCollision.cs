/*
 * A collision circle that forwards its hits to an owner: Init takes the owner from its
 * MetaCircleCollision, OnHit passes itself, the other hurtable and the collision to that owner,
 * and Destroy clears the reference.
 */
using System;
using UnityEngine;

using UnityScript.Lang;


[Serializable]
public class CircleCollision : Circle, IHeurtable {
	private IHeurtableContainer _owner;
	
	public CircleCollision( ) : base() { }
	
	public override void Init(MetaObject metaObject, Game context) {
		base.Init (metaObject, context);
		
		MetaCircleCollision metaCircleCol = metaObject as MetaCircleCollision;
		_owner = metaCircleCol.owner;
	}
	
	public override void Destroy() {
		base.Destroy();
		_owner = null;
	}
	
	public virtual void OnHit(IHeurtable h, Collision2D oCol) {
		_owner.OnOwnerHit( this, h, oCol);
	}
	
	public virtual IHeurtableContainer owner { get{ return _owner; } set{ _owner = value; } }
}
