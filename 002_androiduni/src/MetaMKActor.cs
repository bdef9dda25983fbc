/*
 * Actor metadata that adds hit points, a team, a target team and an optional behavior to
 * MetaActor. Init runs the base setup first, then resets these to 0, -1, -1 and null; each is read
 * and written through a plain virtual property.
 */
using System;

[Serializable]
public class MetaMKActor : MetaActor
{
	private int _hp;

	private int _team;

	private int _targetTeam;

	private MetaBehavior _metaBehavior;

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_hp = 0;
		_team = -1;
		_targetTeam = -1;
		_metaBehavior = null;
	}

	public virtual int hp
	{
		get { return _hp; }
		set { _hp = value; }
	}

	public virtual int team
	{
		get { return _team; }
		set { _team = value; }
	}

	public virtual int targetTeam
	{
		get { return _targetTeam; }
		set { _targetTeam = value; }
	}

	public virtual MetaBehavior metaBehavior
	{
		get { return _metaBehavior; }
		set { _metaBehavior = value; }
	}
}
