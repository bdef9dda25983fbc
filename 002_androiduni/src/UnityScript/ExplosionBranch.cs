/*
 * Drives one explosion particle. Init attaches the particle animation at a random scale, and
 * SetPrct holds it on one frame. Each Update moves it by a velocity that loses 5% per call, fades
 * and shrinks it, and hands it to the game's effect manager for destruction once it is fully faded
 * or 100 units below the bounds read in Init.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ExplosionBranch : Actor
{
	private FlashAnimation _anim;

	private float _scaleStart;

	private Rectangle _rectBounds;

	public ExplosionBranch()
	{
	}
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject,context);
		_anim = AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_FX_EXPLOSIONPARTICULE);
		animationContainer.addChild(_anim);
		_scaleStart = _anim.scaleY = _anim.scaleX = Math.random() * 1 + 0.5f;
		_rectBounds = layer.boundsVisibleInCam;
	}
	public virtual void SetPrct(double prct)
	{
		// The frame is ceil(totalFrames * prct) + 1: with 20 frames, prct 0.5 gives frame 11 and
		// prct 0 gives frame 1.
		_anim.gotoAndStop((int)(Math.ceil((float)(_anim.totalFrames * prct)) + 1));
	}
	public override void Destroy()
	{
		base.Destroy();
		DestroyAnimation();
	}
	private void DestroyAnimation()
	{
		if (!RuntimeServices.EqualityOperator(_anim,null))
		{
			AnimationManager.getinstance().Destroy(_anim);
			_anim = null;
		}
	}
	public override void Update(Game context)
	{
		base.Update(context);
		px += vx;
		py += vy;
		vx *= 0.95f;
		vy *= 0.95f;
		animationContainer.alpha -= 0.005f;
		// Scale follows alpha, so the particle shrinks as it fades from its random start scale,
		// which is 0.5 plus the random value.
		_anim.scaleY = _anim.scaleX = _scaleStart * animationContainer.alpha;
		if (animationContainer.alpha <= 0)
		{
			context.gameEffectManager.DestroyGameEffect(this);
		}
		else if (py > _rectBounds.bottom + 100)
		{
			context.gameEffectManager.DestroyGameEffect(this);
		}
	}
}
