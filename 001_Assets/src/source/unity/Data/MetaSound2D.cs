/*
 * Positional sound data: the emitting actor, a loop flag, pan and volume distances, a start value
 * and a per-frame add limit. The constructor and Init both set pan 400, volume 120 and limit -1,
 * so a reused instance returns to the same defaults.
 */
using System;

[Serializable]
public class MetaSound2D : MetaSfx
{
	private int _limitToAddPerFrame;

	private Actor _mcEmetteur;

	private bool _loop;

	private float _distPan;

	private float _distVolume;

	private float _msStart;

	public MetaSound2D() : base()
	{
		_limitToAddPerFrame = -1;
		
		_distPan = 400;
		
		_distVolume = 120;
	}

	override public void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		
		_loop = false;

		_distPan = 400;

		_distVolume = 120;

		// Init also clears the start value and the emitter, which the constructor leaves at their
		// field defaults.
		_msStart = 0;
		
		_mcEmetteur = null;

		_limitToAddPerFrame = -1;
	}

	public virtual int limitToAddPerFrame { get {return _limitToAddPerFrame;} set {_limitToAddPerFrame = value;} }

	public virtual Actor mcEmetteur { get {return _mcEmetteur;} set {_mcEmetteur = value;} }

	public virtual bool loop { get {return _loop;} set {_loop = value;} }

	public virtual float distPan { get {return _distPan;} set {_distPan = value;} }

	public virtual float distVolume { get {return _distVolume;} set {_distVolume = value;} }

	public virtual float msStart { get {return _msStart;} set {_msStart = value;} }
}
