/*
 * Base actor that collides, takes ammo damage and blinks. Init builds a circle collision
 * registered under the actor's team on its layer, loads hp from its meta data, zeroes the move,
 * aim and shoot handles, and creates a behavior. Each Update runs behave, move and shoot in that
 * order, keeps the collision on the actor's position, and steps any blink. Behaviors write into
 * the handles, and subclasses read them in Move and Shoot. Destroy removes the collision and the
 * behavior before the base teardown.
 */
using Boo.Lang.Runtime;
using System;

[Serializable]
public class SK_Actor : Actor, IHeurtableContainer
{
	
	private CircleCollision _circleCol;

	private bool _isDead;

	private SecureNumber _hp = new SecureNumber();

	private Point _handleMove = new Point();

	private Point _handleAim = new Point();

	private bool _handleShoot;

	private Behavior _behavior;

	private double _blinkTime;

	private bool _blinkWhite;

	private Callback _blinkCallback;

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_circleCol = PhysicManager.getinstance().CreateCircleCollision(px, py, rayon, this);
		SetRayon(13f);
		layer.AddTeamCollision(_circleCol, metaMKActor.team);
		_isDead = false;
		_hp.value = metaMKActor.hp;
		_handleMove.x = (_handleMove.y = (_handleAim.x = (_handleAim.y = 0)));
		_handleShoot = false;
		SwitchBehavior(metaMKActor.metaBehavior);
	}

	public override void Destroy()
	{
		RemoveCol();
		DestroyBehavior();
		base.Destroy();
		_isDead = true;
	}

	private void DestroyBehavior()
	{
		if (!RuntimeServices.EqualityOperator(_behavior, null) && !RuntimeServices.EqualityOperator(_behavior, SK_BehaviorFactory.BEHAVIOR_NULL))
		{
			context.behaviorManager.DestroyBehavior(_behavior);
			_behavior = null;
		}
	}

	/// <summary>
	/// A null meta behavior uses the shared BEHAVIOR_NULL instance. DestroyBehavior never hands
	/// that instance to the manager, so one actor cannot destroy it for the others.
	/// </summary>
	private void SwitchBehavior(MetaBehavior metaBehavior)
	{
		DestroyBehavior();
		if (RuntimeServices.EqualityOperator(metaBehavior, null))
		{
			_behavior = SK_BehaviorFactory.BEHAVIOR_NULL;
		}
		else
		{
			_behavior = context.behaviorManager.CreateBehavior(metaBehavior);
		}
	}

	private void RemoveCol()
	{
		if (!RuntimeServices.EqualityOperator(_circleCol, null))
		{
			layer.RemoveTeamCollision(_circleCol, metaMKActor.team);
			PhysicManager.getinstance().DestroyPhysicObject(_circleCol);
			_circleCol = null;
		}
	}

	public override void Update(Game context)
	{
		base.Update(context);
		if (canBehave)
		{
			Behave();
		}
		if (canMove)
		{
			Move();
		}
		if (canShoot && _handleShoot)
		{
			Shoot();
		}
		if (!RuntimeServices.EqualityOperator(_circleCol, null))
		{
			_circleCol.x = px;
			_circleCol.y = py;
		}
		// While blink time remains, the tint toggles between white and none on every update,
		// counting down by the game speed; when time runs out the tint is cleared and the callback
		// runs once. With time 3 and speed 1 the updates give white, then none, then cleared with
		// the callback on the third update.
		if (_blinkTime > 0.0)
		{
			_blinkTime -= context.speedManager.GetSpeed();
			_blinkWhite = !_blinkWhite;
			if (!(_blinkTime > 0.0))
			{
				SetTint(0, 0, 0);
				if (_blinkCallback != null)
				{
					_blinkCallback.DoCallback();
				}
				_blinkCallback = null;
			}
			else if (_blinkWhite)
			{
				SetTint(byte.MaxValue, byte.MaxValue, byte.MaxValue);
			}
			else
			{
				SetTint(0, 0, 0);
			}
		}
	}

	public virtual void Blink(double time, Callback c)
	{
		_blinkTime = time;
		_blinkCallback = c;
	}

	public virtual bool isBlinking
	{
		get
		{
			return _blinkTime > 0.0;
		}
	}

	public virtual void Behave()
	{
		_behavior.Control(context, this);
	}

	public virtual void Move()
	{
	}

	protected virtual void Shoot()
	{
	}

	protected virtual void Unshoot()
	{
	}

	protected virtual void Die()
	{
		_isDead = true;
	}

	public virtual bool IsDead()
	{
		// Dead once hp is zero or below; this reads hp, not _isDead.
		return !(_hp.value > 0.0);
	}

	public virtual void OnOwnerHit(IHeurtable victimCol, IHeurtable attackerCol, Collision2D oCol)
	{
		// Only ammo that strikes this actor's own circle counts as a hit.
		if (canBeHit && RuntimeServices.EqualityOperator(victimCol, _circleCol) && attackerCol is Ammo)
		{
			Hit(attackerCol as Ammo);
		}
	}

	protected virtual void Hit(Ammo ammo)
	{
		hp = hp - ammo.dmg;
		if (IsDead())
		{
			Die();
		}
	}

	public virtual bool canBehave
	{
		get
		{
			return true;
		}
	}

	public virtual bool canMove
	{
		get
		{
			return true;
		}
	}

	public virtual bool canShoot
	{
		get
		{
			return true;
		}
	}

	public virtual bool canBeHit
	{
		get
		{
			return true;
		}
	}

	public virtual MetaMKActor metaMKActor
	{
		get
		{
			return metaInfo as MetaMKActor;
		}
	}

	public virtual Point handleMove
	{
		get
		{
			return _handleMove;
		}
	}

	public virtual Point handleAim
	{
		get
		{
			return _handleAim;
		}
	}

	public virtual bool handleShoot
	{
		get
		{
			return _handleShoot;
		}
		set
		{
			_handleShoot = value;
		}
	}

	public virtual double hp
	{
		get
		{
			return _hp.value;
		}
		set
		{
			_hp.value = (float)value;
		}
	}
}
