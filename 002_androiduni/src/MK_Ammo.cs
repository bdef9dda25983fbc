/*
 * Gives an ammo object an animation chosen by animId. The animation is created in Init inside the
 * ammo's animation container and handed back to the animation manager on Destroy.
 */
using Boo.Lang.Runtime;
using System;

[Serializable]
public class MK_Ammo : Ammo
{
	
	private FlashAnimation _anim;

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_anim = AnimationManager.getinstance().CreateAnimation(animId);
		animationContainer.addChild(_anim);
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

	protected virtual int animId
	{
		get
		{
			// Returns -1 by default; subclasses override it to choose which animation Init
			// creates.
			return  -1;
		}
	}

	public virtual FlashAnimation anim
	{
		get
		{
			return _anim;
		}
	}
}
