/*
 * Plain data for one segment from (x1,y1) to (x2,y2), with drop and wall-kick flags, as requested
 * from MetaManager.CreateMetaLine by MetaLayer; every value can be read and set through its
 * property.
 */
using System;

[Serializable]
public class MetaLine : MetaObject
{
	private float _x1;

	private float _x2;

	private float _y1;

	private float _y2;

	private bool _canDrop;

	private bool _canWallKick;

	public MetaLine() : base()
	{
	}

	public virtual float x1{ get {return _x1;} set {_x1 = value;} }

	public virtual float x2{ get {return _x2;} set {_x2 = value;} }

	public virtual float y1{ get {return _y1;} set {_y1 = value;} }

	public virtual float y2{ get {return _y2;} set {_y2 = value;} }

	public virtual bool canDrop { get {return _canDrop;} set {_canDrop = value;} }

	public virtual bool canWallKick{ get {return _canWallKick;} set {_canWallKick = value;} }
}
