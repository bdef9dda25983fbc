/*
 * Shop shown between runs. Cancel starts the next run behind a fade, the more money button opens
 * the in-app screen, and Escape starts the run with no fade. Init tosses a coin to decide whether
 * cancelling also calls SK_Main's extra display routine, shows the more money button only when the
 * version has in-app purchases, and asks SK_Main to clear caches and refresh ads. Destroy unpauses
 * the game and asks SK_Main to cache its display content again. Refresh moves the button label
 * depending on whether the social like was recorded.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class ShopScreen : SK_Screen
{
	private SK_Game _context;
	
	private ShopView _shopView;

    private bool _chartBoostShown;

	public override void Init(MetaObject metaInfo, Game context)
	{
		base.Init( metaInfo, context );
		
		this.cancelBtn.addEventListener( MouseEvent.MOUSE_DOWN, onCancel );
		
		this.moreGamesBtn.addEventListener( MouseEvent.MOUSE_DOWN, onMoreGames );
		
		this.moreMoneyBtn.addEventListener( MouseEvent.MOUSE_DOWN, onMoreMoney );
		
		this._shopView = new ShopView( this.panel, this );
		this.AddViews( this._shopView );
		
		this._context = context as SK_Game;
		
		this.animation.playChildren = false;
		
		Jukebox.getinstance().FadeToMusic( SK_SfxFactory.ID_MUSIC_SHOP, 72 );
		
		this.InitOkBtn( this.cancelBtn );
		this.InitOkBtn( this.moreGamesBtn );
		
		SK_Main.getInstance().ClearAllCaches();
		
		// Roughly half of shop visits, since Random.value below 0.5 sets the flag.
		this._chartBoostShown = false;
		if( UnityEngine.Random.value < 0.5f )
			this._chartBoostShown = true;
		
		this.moreMoneyBtn.visible = SK_VersionInfo.HasInapp();
		
		SK_Main.RefreshAdMobAds();
		
		this.Refresh();
	}
	
	public override void RemoveListeners ()
	{
		base.RemoveListeners();
		
		this.cancelBtn.removeEventListener( MouseEvent.MOUSE_DOWN, onCancel );
		
		this.moreGamesBtn.removeEventListener( MouseEvent.MOUSE_DOWN, onMoreGames );
		
		this.moreMoneyBtn.removeEventListener( MouseEvent.MOUSE_DOWN, onMoreMoney );
	}
	
	public override void Destroy()
	{
		base.Destroy();
		
		this._context.Pause( false );
		
		SK_Main.CacheChartBoost();
	}
	
	public virtual MovieClip cancelBtn{
		get{ return this.panel.getChildByName( "cancelBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip sponsorBtn{
		get{ return this.panel.getChildByName( "sponsorBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip moreGamesBtn{
		get{ return this.panel.getChildByName( "moreGamesBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip moreMoneyBtn{
		get{ return this.panel.getChildByName( "moreMoneyBtn" ) as MovieClip; }
	}
	
	public virtual MovieClip moreMoneyLbl{
		get{ return this.moreMoneyBtn.getChildByName( "moreMoney" ) as MovieClip; }
	}
	
	public virtual MovieClip forFreeLbl{
		get{ return this.moreMoneyBtn.getChildByName( "forFree" ) as MovieClip; }
	}
	
	
	/*
	 * Event listeners
	 */
	
	private void onMoreGames( MouseEvent @event )
	{
		SK_Main.MoreGames();
		SK_Main.RecordFlurryEvent( "Shop MoreGamesClicked", false );
	}
	
	private void onCancel( MouseEvent @event )
	{
		// Ignores presses during a fade, because listeners are not yet removed at that point and a
		// second press would queue another launch.
		if( FadeGUI.getInstance().getIsFading() )
			return;
		
		if( this._chartBoostShown )
			SK_Main.ShowChartBoost();
		
		this.RemoveListeners();
		
		// The callback runs once the fade to white ends: it removes this screen directly instead
		// of closing it, then starts the run.
		FadeGUI.getInstance().FadeFromTo( 
			32, 
			new Color( 1, 1, 1, 0 ),
			Color.white,
			new Callback( delegate()
			{
				ScreenManager.getinstance().RemoveScreen( this );
				
				SK_Main.getInstance().LaunchGame();
				
				SK_Main.RecordFlurryEvent( "SantaLaunched", false );
			} )
		);
		
		// Saving starts right away and does not wait for the fade to finish.
		FileManager.getinstance().SaveToExternalAPI();
	}
	
	private void onMoreMoney( MouseEvent @event )
	{
		this.CloseToScreen( SK_ScreenFactory.ID_INAPP_SCREEN, null );
	}
	
	/*
	 * Specific functions
	 */
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_SHOP_SCREEN );
	}
	
	public override void Refresh()
	{
		base.Refresh();
		
		// With the like recorded, the label sits at -4 and the free tag is hidden; otherwise the
		// label sits at -14 to make room for the tag.
		if( StatsStatic.HasLikedFB() ){
			this.moreMoneyLbl.y = -4;
			this.forFreeLbl.visible = false;
		}else{
			this.moreMoneyLbl.y = -14;
			this.forFreeLbl.visible = true;
		}
	}
	
	/// <summary>
	/// Escape closes the shop through its animation and then starts the run exactly as
	/// onRetryClosed does, without the fade or the extra SK_Main display call.
	/// </summary>
	protected override void Back()
	{
		this.Close( true, new Callback( delegate(){
			onRetryClosed();
		} ), false );
	}
	
	private void onBackClosed()
	{
		this.CloseToScreen( SK_ScreenFactory.ID_TITLE_SCREEN, null );
	}
	
	private void onRetryClosed()
	{
		ScreenManager.getinstance().RemoveScreen( this );
		
		SK_Main.getInstance().LaunchGame();
		
		SK_Main.RecordFlurryEvent( "SantaLaunched", false );
	}
	
}
