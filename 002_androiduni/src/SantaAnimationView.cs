/*
 * Drives the hero's animation through three states: flight, fall and landed. Each state swaps the
 * animation through SetAnim, which also stops nested clips from playing and sets the rocket clips
 * to the equipped parts' frames. In flight, each Update eases the frame and rotation toward values
 * taken from the hero's horizontal speed. Named child clips give access to the head and rocket
 * parts.
 */
using System;
using UnityEngine;

[Serializable]
public class SantaAnimationView : AnimationView
{
	
	private Hero _hero;

	private bool _idle;

	private double _frameSmooth;

	private double _rotSmooth;

	public SantaAnimationView(MovieClip visual, Hero h) : base(visual)
	{
		_hero = h;
		_idle = false;
		_frameSmooth = 1.0;
		_rotSmooth = 0.0;
	}

	public virtual void SetIdle()
	{
		SetAnim(SK_AnimationFactory.ID_SANTA_FLIGHT);
		// Flight and fall refresh the head after the new animation has replaced the old clips;
		// landing does not.
		RefreshHead();
		_idle = true;
	}

	public virtual void SetFall()
	{
		SetAnim(SK_AnimationFactory.ID_SANTA_FALL);
		RefreshHead();
		_idle = false;
	}

	public virtual void SetLanded()
	{
		SetAnim(SK_AnimationFactory.ID_SANTA_LANDED);
		_idle = false;
	}

	public override void Update()
	{
		base.Update();
		if (_idle)
		{
			// ratio is vx divided by -X_SPEED. At vx = -X_SPEED the ratio is 1, the target is the
			// last frame, and rotation tends to -15; at vx = 0 the target is the middle frame.
			// Each update closes a tenth of the gap, and the frame is rounded up.
			float ratio = _hero.vx / (float)(-Hero.X_SPEED);
			int targetFrame = (int)((float)anim.totalFrames * 0.5f * ratio + (float)anim.totalFrames * 0.5f);
			_rotSmooth += (ratio * 15f - _rotSmooth) * 0.1f;
			_frameSmooth += (targetFrame - _frameSmooth) * 0.1f;
			anim.rotation = (float)(0.0 - _rotSmooth);
			anim.gotoAndStop(Mathf.CeilToInt((float)_frameSmooth));
		}
	}

	public override void SetAnim(int idAnim)
	{
		base.SetAnim(idAnim);
		anim.playChildren = false;
		RefreshRocket();
	}

	private void RefreshRocket()
	{
		mainRocket.gotoAndStop(SK_GameProgress.getGameProgess().metaHeroProgress.equippedMain.frameIngame);
		sideRocket1.gotoAndStop(SK_GameProgress.getGameProgess().metaHeroProgress.equippedSide.frameIngame);
		sideRocket2.gotoAndStop(SK_GameProgress.getGameProgess().metaHeroProgress.equippedSide.frameIngame);
	}

	private void RefreshHead()
	{
		headMc.gotoAndStop(SK_GameProgress.getGameProgess().metaHeroProgress.equippedAir.frameIngame);
	}

	public virtual MovieClip head
	{
		get
		{
			return anim.getChildByName("head") as MovieClip;
		}
	}

	public virtual MovieClip headMc
	{
		get
		{
			return head.getChildByName("head") as MovieClip;
		}
	}

	public virtual MovieClip rocket
	{
		get
		{
			return anim.getChildByName("mainRocket") as MovieClip;
		}
	}

	public virtual MovieClip mainRocket
	{
		get
		{
			return rocket.getChildByName("mainRocket") as MovieClip;
		}
	}

	public virtual MovieClip sideRocket1
	{
		get
		{
			return rocket.getChildByName("sideRocket1") as MovieClip;
		}
	}

	public virtual MovieClip sideRocket2
	{
		get
		{
			return rocket.getChildByName("sideRocket2") as MovieClip;
		}
	}

	public virtual bool idle
	{
		get
		{
			return _idle;
		}
	}
}
