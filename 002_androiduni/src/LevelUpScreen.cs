/*
 * Level-up banner that reuses WaitForTheEndScreen and only supplies its own animation.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class LevelUpScreen : WaitForTheEndScreen
{
	public override FlashAnimation CreateVisual(){
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_LEVELUP_SCREEN );
	}
}
