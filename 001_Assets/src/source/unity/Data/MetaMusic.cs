/*
 * Music data that adds a loop flag and an end callback to the sound effect data; Init resets both,
 * so a reused instance starts with no loop and no callback.
 */
using System;

[Serializable]
public class MetaMusic: MetaSfx
{
	private bool _loop;

	private Callback _endCallback;

	public MetaMusic() : base()
	{
	}
	
	override public void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		
		_loop = false;
		
		_endCallback = null;
	}

	public virtual bool loop { get {return _loop;} set {_loop = value;} }

	public virtual Callback endCallback { get {return _endCallback;} set {_endCallback = value;} }
}
