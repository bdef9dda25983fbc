/*
 * Base collectible that moves relative to the hero. Init attaches its animation and sets a
 * starting vertical speed; Update advances the animation, lowers vy while the hero falls and
 * removes the item once it leaves a band around the hero; Hit collects it on contact with player
 * 1's ammo. Subclasses supply animId, speed, Collect and destroyedOnCollect.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SK_Item : SK_Actor
{
	private FlashAnimation _anim;
	private Hero _hero;
	private double _speed;
	private int _yOffset;
	private bool _collected;

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_anim = AnimationManager.getinstance().CreateAnimation(animId);
		animationContainer.addChild(_anim);
		_hero = SK_Game.getinstance().hero;
		_speed = speed;
		mass = 0.25f;
		_collected = false;
		// Example: ingameMainSpeed 0 gives vy 9, and 1 gives 19.
		vy = -1 + 10 * (SK_GameProgress.getGameProgess().metaHeroProgress.ingameMainSpeed + 1);
		SetRayon((float)2);
	}

	protected virtual int speed
	{
		get { return 5; }
	}

	public override void Destroy()
	{
		base.Destroy();
		DestroyAnimation();
	}

	private void DestroyAnimation()
	{
		if (!RuntimeServices.EqualityOperator(_anim, null))
		{
			AnimationManager.getinstance().Destroy(_anim);
			_anim = null;
		}
	}

	public override void Update(Game context)
	{
		base.Update(context);
		_anim.Update(context);
		if (_hero.isFalling)
		{
			vy = vy - 1;
		}
		// Kept only while py lies between hero.py - 1000 and hero.py + 200; with the hero at 500,
		// an item at 750 is removed.
		if (py < _hero.py - 1000 || !(py <= _hero.py + 200))
		{
			context.itemManager.DestroyActor(this);
		}
	}

	public override void Move()
	{
		base.Move();
		py = py + vy;
	}

	protected override void Hit(Ammo ammo)
	{
		base.Hit(ammo);
		// _collected stops a second Collect when destroyedOnCollect is false.
		if (!_collected && RuntimeServices.EqualityOperator(ammo.owner, context.GetPlayer1()))
		{
			Hero hero = context.GetPlayer1() as Hero;
			Collect(hero);
			_collected = true;
			if (destroyedOnCollect)
			{
				context.itemManager.DestroyActor(this);
			}
		}
	}

	protected virtual bool destroyedOnCollect
	{
		get { return true; }
	}

	protected virtual void Collect(Hero hero)
	{
	}

	protected virtual int animId
	{
		get { return -1; }
	}
}
