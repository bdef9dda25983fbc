/*
 * A line segment that also records the IHeurtableContainer it belongs to; Destroy clears that
 * reference after the base cleanup.
 */
using System;

[Serializable]
public class MetaLineCollision : MetaLine
{
	private IHeurtableContainer _owner;

	public MetaLineCollision() : base()
	{
	}

	public virtual IHeurtableContainer owner { get {return _owner;} set {_owner = value;} }

	override public void Destroy()
	{
		base.Destroy();

		_owner = null;
	}
}
