/*
 * Shows a story panel with a skip button, in two passes chosen by the static STORY value.
 * Cancelling the first pass reopens this same screen for part two, and cancelling again goes to
 * the title screen. Child clips do not play on their own: ShowOpen stops them, then each ShowIdle
 * call steps each present clip forward one frame and plays Santa sounds at fixed frames.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class IntroScreen : SK_Screen
{
	/// <summary>
	/// Static, so it outlives the screen instance: the next IntroScreen opened reads 2 and shows
	/// the second panel frame.
	/// </summary>
	[System.NonSerialized]
	public static int STORY = 1;
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init( metaObject, context );
		
		this.cancelBtn.addEventListener( MouseEvent.MOUSE_DOWN, onCancel );
		
		// Turned off so the story clips advance only through the manual stepping in ShowIdle.
		this.animation.playChildren = false;
		
		this.panel.gotoAndStop( IntroScreen.STORY );
		
		this.InitOkBtn( this.cancelBtn );
		
		Jukebox.getinstance().FadeToMusic( SK_SfxFactory.ID_MUSIC_SHOP, 72 );
		
		int xRight = ResolutionManager.GetXOffsetRight();
		ResolutionManager.MoveDisplayObjectOf( this.cancelBtn, xRight, 0 );
	}
	
	public virtual MovieClip cancelBtn{
		get{ return this.panel.getChildByName( "cancelBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip story1{
		get{ return this.panel.getChildByName( "story1" ) as MovieClip; }
	}
	
	public virtual MovieClip story2{
		get{ return this.panel.getChildByName( "story2" ) as MovieClip; }
	}
	
	public virtual MovieClip story3{
		get{ return this.panel.getChildByName( "story3" ) as MovieClip; }
	}
	
	
	/*
	 * Event listeners
	 */
	
	private void onCancel( MouseEvent @event )
	{
		if( STORY == 1 ){

			this.CloseToScreen( SK_ScreenFactory.ID_INTRO_SCREEN, null );
			
			STORY = 2;
			
		}else
			this.CloseToScreen( SK_ScreenFactory.ID_TITLE_SCREEN, null );
	}
	
	/*
	 * Specific functions
	 */
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_VICTORY_SCREEN );
	}
	
	public override void ShowOpen(MainGame context)
	{
		base.ShowOpen( context );
		
		// Story clips are held still during the opening animation and only start moving once the
		// screen is idle.
		if( this.story1 != null )
			this.story1.stop();
		
		if( this.story2 != null )
			this.story2.stop();
		
		if( this.story3 != null )
			this.story3.stop();
	}
	
	public override void ShowIdle(MainGame context)
	{
		base.ShowIdle( context );
		
		// Stepping stops two frames short of the end: with 100 frames, a clip at frame 97 moves to
		// 98 and then holds there.
		if( this.story1 != null 
		   && this.story1.currentFrame < this.story1.totalFrames - 2 )
			this.story1.gotoAndStop( this.story1.currentFrame + 1 );
		
		if( this.story2 != null ){
			
			if( this.story2.currentFrame == 40 )
				Jukebox.getinstance().PlaySound( SK_SfxFactory.ID_SFX_SANTA_HOHO1 );
			
			if( this.story2.currentFrame < this.story2.totalFrames - 2 )
					this.story2.gotoAndStop( this.story2.currentFrame + 1 );
		}
		
		if( this.story3 != null ){
			
			if( this.story3.currentFrame == 70 )
				Jukebox.getinstance().PlaySound( SK_SfxFactory.ID_SFX_SANTA_HOHO4 );
			
			if( this.story3.currentFrame < this.story3.totalFrames - 2 )
					this.story3.gotoAndStop( this.story3.currentFrame + 1 );
		}
	}
}
