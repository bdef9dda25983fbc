/*
 * Base sound effect data holding a pitchable flag that Init resets to false; MetaMusic and
 * MetaSound2D extend it.
 */
using System;

[Serializable]
public class MetaSfx : MetaObject
{
	private bool _pitchable;

	public MetaSfx() : base()
	{
	}
	
	override public void Init(MetaObject metaInfo, Game context)
	{
		base.Init(metaInfo, context);

		_pitchable = false;
	}

	public virtual bool pitchable{ get {return _pitchable;} set {_pitchable = value;} }
}
