/*
 * Shows one animation at a time inside the view's MovieClip. SetAnim replaces the current
 * animation with a new one from the animation manager. Update advances it each frame using the
 * running game. Destroy removes it and returns it to the manager after the base view is torn down.
 */
using Boo.Lang.Runtime;
using System;

[Serializable]
public class AnimationView : ObjectView
{
	
	private FlashAnimation _anim;

	private int _animId;

	private bool _isVector;

	public AnimationView(MovieClip visual) : base(visual)
	{
		_isVector = true;
	}

	public override void Destroy()
	{
		base.Destroy();
		DestroyAnimation();
	}

	protected virtual void DestroyAnimation()
	{
		if (!RuntimeServices.EqualityOperator(_anim,  null))
		{
			Utils.LazyRemoveFromParent(_anim);
			AnimationManager.getinstance().Destroy(_anim);
			_anim = null;
			// Setting -1 means a later SetAnim with any other id is not skipped as a repeat.
			_animId =  -1;
		}
	}

	public virtual void SetAnim(int idAnim)
	{
		if (idAnim == _animId)
		{
			return;
		}
		DestroyAnimation();
		_animId = idAnim;
		_anim = AnimationManager.getinstance().CreateAnimation(idAnim);
		visual.addChild(_anim);
	}

	public override void Update()
	{
		base.Update();
		if (_anim != null)
		{
			_anim.Update(SK_Main.getInstance().game);
		}
	}

	public virtual FlashAnimation anim
	{
		get
		{
			return _anim;
		}
	}

	public virtual int animId
	{
		get
		{
			return _animId;
		}
	}
}
