/*
 * Options panel that pauses the game while open and offers resume, quit to menu and more games.
 * Init records whether a run is active and whether the game was already paused. Destroy uses both
 * to unpause only when this screen did the pausing during a run. Quitting goes through a
 * confirmation box whose yes callback tears down the run and fades to the title screen.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class OptionsScreen : SK_Screen
{
	private OptionsWidget _options;
	private SK_Game _context;
	
	private bool _isIngame;
	
	private bool _wasPaused;
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init( metaObject, context );
		
		this._options = new OptionsWidget( this.optionsMc );
		this.AddViews( this._options );
		
		this._context = context as SK_Game;
		
		// Snapshot taken at open time; Destroy relies on it rather than on the state of the
		// context later on.
		this._isIngame = this._context.isInit;
		
		// Remembering the prior pause keeps Destroy from unpausing a game that another screen had
		// paused.
		this._wasPaused = this._context.paused;
		if( !this._wasPaused )
			this._context.Pause( true );
		
		this.cancelBtn.addEventListener( MouseEvent.MOUSE_DOWN, 
			delegate( MouseEvent @event )
			{
				onClickCancel( @event );
			}
		);
		
		this.mainMenuBtn.addEventListener( MouseEvent.MOUSE_DOWN, 
			delegate( MouseEvent @event )
			{
				onClickMenu( @event );
			}
		);
		
		this.moreGamesBtn.addEventListener( MouseEvent.MOUSE_DOWN, 
			delegate( MouseEvent @event )
			{
				onMoreGames( @event );
			}
		);
		
		this.animation.playChildren = false;
		
		this.InitOkBtn( this.cancelBtn );
		this.InitOkBtn( this.mainMenuBtn );
		
		this.Refresh();
	}
	
	public override void Destroy()
	{
		base.Destroy();
		
		if( this._isIngame && !this._wasPaused )
			this._context.Pause ( false );
	}
	
	public override void Refresh()
	{
		base.Refresh();
		
		// Hides the game context when no run is initialized, as when the panel is opened from the
		// title screen.
		this._context.visible = this._context.isInit;
	}
	
	/// <summary>
	/// Escape gets the same quit confirmation as the main menu button.
	/// </summary>
	protected override void Back()
	{
		this.onClickMenu( null );
	}
	
	public virtual MovieClip cancelBtn{
		get{ return this.panel.getChildByName( "cancelBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip optionsMc{
		get{ return this.panel.getChildByName( "optionsMc" ) as MovieClip; }
	}
	
	public virtual MovieClip mainMenuBtn{
		get{ return this.panel.getChildByName( "mainMenuBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip sponsorBtn{
		get{ return this.panel.getChildByName( "sponsorBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip moreGamesBtn{
		get{ return this.panel.getChildByName( "moreGamesBtn" ) as MovieClip; }
	}
	
	public override FlashAnimation CreateVisual(){
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_OPTIONS_SCREEN );
	}
	
	private void onClickCancel( MouseEvent @event )
	{
		this.Close( true, null, false );
	}
	
	private void onClickMenu( MouseEvent @event )
	{
		// Returns early while a question box is active, so repeated taps cannot stack
		// confirmations.
		if(ScreenManager.getinstance().GetNbActiveById(SK_ScreenFactory.ID_QUESTION_SCREEN) > 0)
			return;
		
		// TYPE_AUTO together with a yes callback makes the box use the yes/no layout, and 24 is
		// the text size.
		SK_Main.ShowMsgBox(
			SK_TextFactory.ID_QUESTION_QUIT, 
			new Callback( 
				this.onBackToMenuYes
			), 
			null, 
			24, 
			QuestionBoxScreen.TYPE_AUTO 
		);
	}
	
	private void onBackToMenuYes()
	{
		// Tears down the run and hides the HUD before fading to the title screen.
		_context.DestroyAfterUpdate();
		_context.ingame.Hide();
		this.CloseToScreen( SK_ScreenFactory.ID_TITLE_SCREEN, null );
	}
	
	private void onMoreGames( MouseEvent @event )
	{
		SK_Main.MoreGames();
		SK_Main.RecordFlurryEvent( "Options MoreGamesClicked", false );
	}

}
