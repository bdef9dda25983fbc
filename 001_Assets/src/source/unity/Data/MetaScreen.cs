/*
 * Screen data with two layering flags, belowAll and aboveAll, which Init resets to false after the
 * base initialisation.
 */
using System;

[Serializable]
public class MetaScreen : MetaObject
{
	private bool _belowAll;

	private bool _aboveAll;

	public MetaScreen() : base()
	{
	}

	override public void Init(MetaObject metaInfo, Game context)
	{
		base.Init(metaInfo, context);

		_belowAll = false;

		_aboveAll = false;
	}

	public virtual bool belowAll { get {return _belowAll;} set {_belowAll = value;} }

	public virtual bool aboveAll { get {return _aboveAll;} set {_aboveAll = value;} }
}
