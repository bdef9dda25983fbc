/*
 * Perfect-launch banner opened by IngameScreen when the cannon meter is full; Init shifts its
 * whole visual by the top resolution offset.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PerfectScreen : WaitForTheEndScreen
{
	public override void Init(MetaObject metaInfo, Game context)
	{
		base.Init (metaInfo, context);
		
		int yUp = ResolutionManager.GetYOffsetUp();
		ResolutionManager.MoveDisplayObjectOf(this.visual,0, yUp );
	}
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_PERFECT_SCREEN );
	}
}
