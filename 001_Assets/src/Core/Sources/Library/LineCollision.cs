/*
 * A collision line that takes its owner from its MetaLineCollision in Init; unlike the circle
 * variant, its OnHit does nothing, so hits are not passed on to the owner.
 */
using System;
using UnityEngine;

using UnityScript.Lang;


[Serializable]
public class LineCollision : Line, IHeurtable {
	private IHeurtableContainer _owner;
	
	public LineCollision() : base() {  }

	public override void Init(MetaObject metaInfo, Game context) {
		base.Init( metaInfo, context);
		
		MetaLineCollision metaLineCol = metaInfo as MetaLineCollision;
		_owner = metaLineCol.owner;
	}

	public virtual void OnHit(IHeurtable h, Collision2D oCol){}

	//PROPERTIES--------------------------------------
	public virtual IHeurtableContainer owner { get{ return _owner; } set{ _owner = value; } }
}
