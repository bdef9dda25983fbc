/*
 * Display animation that syncs to a shared AnimationAssetGroup. LoadFromMeta gets its group id
 * from the animation factory. On each onEnterFrame until a parent is found, the asset walks up its
 * display parents to the first FlashAnimation that holds a group with that id and registers itself
 * there. Once linked, currentFrame reports the group's frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class AnimationAsset : FlashAnimation
{
	private int _groupId;
	
	private FlashAnimation _animationParent;
	
	private AnimationAssetGroup _group;

	public AnimationAsset()
	{
	}

	public override void LoadFromMeta(MetaDisplayObject m)
	{
		base.LoadFromMeta(m);
		_groupId = AnimationManager.getfactory().GetAnimationAssetGroup(this);
		_animationParent = null;
	}

	public override void Destroy()
	{
		_animationParent = null;
		_group = null;
	}
	
	public override void onEnterFrame()
	{
		base.onEnterFrame();
		if(RuntimeServices.EqualityOperator(_animationParent, null))
		{
			// This search repeats every frame while no ancestor with the group is on the parent
			// chain.
			_animationParent = FindAnimation(this);
			if(!RuntimeServices.EqualityOperator(_animationParent, null))
				_animationParent.AddAnimationAsset(this);
		}
	}
	
	private FlashAnimation FindAnimation(DisplayObjectContainer mc)
	{
		if(RuntimeServices.EqualityOperator(mc, null))
			return null;
		
		FlashAnimation animParent = mc.parent as FlashAnimation;
		if(!RuntimeServices.EqualityOperator(animParent, null))
		{
			AnimationAssetGroup group = animParent.GetAnimAssetGroup(_groupId);
			if(!RuntimeServices.EqualityOperator(group, null))
			{
				_group = group;
				return animParent;
			}
		}
		
		// Recursion ends when the parent chain runs out, returning null.
		return FindAnimation(mc.parent);
	}

	public virtual int groupId
	{
		get
		{
			return _groupId;
		}
		
		protected set
		{
			_groupId = value;
		}
	}
	
	public override int currentFrame
	{
		get
		{
			// The group frame is used only inside 1..totalFrames. A group frame of 5 on a 3-frame
			// asset falls back to the asset's own frame.
			if(!RuntimeServices.EqualityOperator(_group, null))
				if(_group.frame <= totalFrames && _group.frame >= 1)
					return _group.frame;
			
			return base.currentFrame;
		}
	}
}
