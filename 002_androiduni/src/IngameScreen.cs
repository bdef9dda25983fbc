/*
 * Runs the in-flight HUD, made of a height meter, main and side fuel bars, a cash display and the
 * launch power meter, and handles the single cannon launch and the timed tutorial prompts that
 * follow it. Init wraps named children of the visual in view objects and shifts edge widgets by
 * the resolution offsets. Start resets those views for a new run and caches the hero. Update reads
 * that cached hero, so Start must run before the first unpaused, initialized Update. Each such
 * frame, Update copies hero values into the views, launches on the first mouse press, then counts
 * the tutorial delays down by game speed.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class IngameScreen : FlashScreen
{
	private SK_Game _context;
	
	private HeightMeterView _heightMeterView;
	private ProgressBarView _mainFuelView;
	private ProgressBarView _sideFuelView;
	private CashIngameView _cashIngame;
	private CanonMeterView _canonMeter;
	
	private bool _hasBeenLaunched;
	
	private Hero _hero;
	
	/// <summary>
	/// Tutorial countdowns in speed-scaled ticks: above zero means pending, crossing to zero or
	/// below fires the step once, and zero means idle.
	/// </summary>
	private double _waitForTuto2 = 0;
	private double _waitForTuto3 = 0;
	private double _waitForTuto4 = 0;
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init( metaObject, context );
		
		_context = context as SK_Game;
		
		// Each view wraps a child that the properties below look up by name, so a renamed child in
		// the animation makes these constructors receive null.
		_heightMeterView = new HeightMeterView( this.heightMeter );
		_mainFuelView = new ProgressBarView( this.mainFuel );
		_sideFuelView = new ProgressBarView( this.sideFuel );
		
		this._cashIngame = new CashIngameView( this.visual );
		this._canonMeter = new CanonMeterView( this.canonMeter );
		
		state = FlashScreen.STATE_IDLE;
		
		this.pauseBtn.addEventListener( MouseEvent.MOUSE_DOWN, onPause );
		
		this.Refresh();
		
		_waitForTuto2 = 0;
		_waitForTuto3 = 0;
		_waitForTuto4 = 0;
		
		// Right-edge widgets move by the right offset only, and the pause button moves by both the
		// left and top offsets.
		int xRight = ResolutionManager.GetXOffsetRight();
		int xLeft = ResolutionManager.GetXOffsetLeft();
		int yUp = ResolutionManager.GetYOffsetUp();
		ResolutionManager.MoveDisplayObjectOf( this.canonMeter, xRight, 0 );		
		ResolutionManager.MoveDisplayObjectOf( this.heightMeter, xRight, 0 );
		ResolutionManager.MoveDisplayObjectOf( this.fuelMeter, xRight, 0 );
		ResolutionManager.MoveDisplayObjectOf( this.pauseBtn, xLeft, yUp );
		
		Debug.Log( "right : "+xRight );
	}
	
	private void onPause( MouseEvent @event )
	{
		SK_Game.instance.Options();
	}
	
	public virtual void Start()
	{
		_hero = SK_Game.getinstance().hero;
		
		_mainFuelView.SetPrct( 1 );
		_sideFuelView.SetPrct( 1 );
		
		_mainFuelView.Refresh();
		_sideFuelView.Refresh();
		
		_cashIngame.SetBonus( 0 );
		this._canonMeter.visual.visible = true;
		this._hasBeenLaunched = false;
		
		Jukebox.getinstance().FadeToMusic( SK_SfxFactory.ID_MUSIC_CANON_WAIT, 72 );
		
		this.Refresh();
	}
	
	public override void Update(MainGame context)
	{
		base.Update( context );
		
		// The HUD freezes while paused or before the game context finishes initializing; the base
		// update above still runs.
		if( SK_Game.getinstance().paused 
		   || !SK_Game.getinstance().isInit )
			return;
		
		this._heightMeterView.Update();
		// Hero py is negated before display, so a py of -500 shows as 500 on the height meter.
		this._heightMeterView.SetY( (int)-SK_Game.getinstance().hero.py );
		
		this._mainFuelView.SetPrct( this._hero.fuelPrct );
		this._sideFuelView.SetPrct( this._hero.sideFuelPrct );
		
		this._mainFuelView.Update();
		this._sideFuelView.Update();
		
		this._cashIngame.Update();
		
		if( !this._hasBeenLaunched ){
			
			if( KeyManager.IsMousePressed() ){
				
				// Launch power is whatever fraction the cannon meter holds at the moment of the
				// press.
				this._hero.Launch( this._canonMeter.prct );
				
				// A full meter (prct of 1 or more) counts as a perfect launch: a white flash, the
				// perfect banner, bonus money and a rocket boost on top of the normal launch.
				if( this._canonMeter.prct >= 1 ){
					
					ScreenManager.getinstance().CreateFlashScreen( 0xFFFFFF, 5 );
					ScreenManager.getinstance().ShowScreen( SK_ScreenFactory.ID_PERFECT_SCREEN );
					
					SK_Game.getinstance().AddMoney( (int)MiscConstants.PERFECT_BONUS );
					SK_Game.getinstance().hero.RocketBoost();
					
					Jukebox.getinstance().PlaySound( SK_SfxFactory.ID_SFX_CROWD );
					Jukebox.getinstance().PlaySound( SK_SfxFactory.ID_SFX_WEAPON_AIRSTRIKE );
				}
				
				Jukebox.getinstance().PlaySound( SK_SfxFactory.ID_SFX_CANON );
				Jukebox.getinstance().PlaySound( SK_SfxFactory.randomHoHo() );
				
				_hasBeenLaunched = true;
				this._canonMeter.visual.visible = false;
				
				Jukebox.getinstance().FadeToMusic( SK_SfxFactory.ID_MUSIC_INGAME_LOOP, 1 );
				
				SK_Main.getInstance().HideTuto();
				
				// The play counter is read before it is incremented, so the very first launch sees
				// 0 and gets tutorial 2 after 30 ticks and tutorial 3 after 200; later launches
				// only schedule tutorial 3 after 120.
				if( StatsStatic.getInstance().GetValue( StatsStatic.ID_NUMPLAYS ) <= 0 ){
					_waitForTuto2 = 30;
					_waitForTuto3 = 200;
				}else
					_waitForTuto3 = 120;
				
				StatsStatic.getInstance().AddValue( StatsStatic.ID_NUMPLAYS, 1 );
			}
			
			// The cannon meter only animates until launch; afterwards it is hidden and no longer
			// updated.
			this._canonMeter.Update();
		}
		
		if( _waitForTuto2 > 0 ){
			
			// Countdown drains by the current game speed; at speed 1 per frame, 30 reaches zero on
			// the 30th frame, while a faster speed fires it sooner.
			_waitForTuto2 -= SK_Game.instance.speedManager.GetSpeed();
			
			if( _waitForTuto2 <= 0 ){
				SK_Main.getInstance().ShowTuto( 2 );
			}
			
		}
		
		if( _waitForTuto3 > 0 ){
			
			_waitForTuto3 -= SK_Game.instance.speedManager.GetSpeed();
			
			if( _waitForTuto3 <= 0 ){
				
				// Tutorial 3 only matters if the side cannon was never used; if another tutorial
				// is still on screen, it is hidden and tutorial 3 retries after 30 more ticks.
				if( StatsStatic.getInstance().GetValue( StatsStatic.ID_USED_SIDECANNON ) <= 0 ){
					
					if( SK_Main.getInstance().HasTuto() ){
						
						_waitForTuto3 = 30;
						SK_Main.getInstance().HideTuto();
						
					}else
						SK_Main.getInstance().ShowTuto( 3 );
					
				}else{
					
					SK_Main.getInstance().HideTuto();
				}
			}
		}
	}
	
	public override void Refresh()
	{
		base.Refresh();
		
		if( !SK_Game.getinstance().isInit )
			return;
		
		// Keeps the cannon meter visible only before launch, so a refresh after launch cannot
		// bring it back.
		this._canonMeter.visual.visible = !this._hasBeenLaunched;
	}
	
	/// <summary>
	/// These lookups run on every access and yield null when the child is missing or of another
	/// type.
	/// </summary>
	public virtual TextField cashTxt{
		get{ return this.visual.getChildByName( "cashTxt" ) as TextField; }
	}
	
	public virtual MovieClip heightMeter{
		get{ return this.visual.getChildByName( "heightMeter" ) as MovieClip; }
	}
	
	public virtual MovieClip fuelMeter{
		get{ return this.visual.getChildByName( "fuelMeter" ) as MovieClip; }
	}
	
	public virtual MovieClip mainFuel{
		get{ return this.fuelMeter.getChildByName( "mainFuel" ) as MovieClip; }
	}
	
	public virtual MovieClip sideFuel{
		get{ return this.fuelMeter.getChildByName( "sideFuel" ) as MovieClip; }
	}
	
	public virtual MovieClip canonMeter{
		get{ return this.visual.getChildByName( "canonMeter" ) as MovieClip; }
	}
	
	public virtual MovieClip pauseBtn{
		get{ return this.visual.getChildByName( "pauseBtn" ) as MovieClip; }
	}
	
	public virtual CashIngameView cashIngame{
		get{ return this._cashIngame; }
	}
	
	public override FlashAnimation CreateVisual(){
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_INGAME_SCREEN );
	}
	
	public virtual void Show()
	{
		this.visual.visible = true;
	}
	
	public virtual void Hide()
	{
		this.visual.visible = false;
	}
	
	/// <summary>
	/// Flashes both fuel bars together.
	/// </summary>
	public virtual void FlashFuel()
	{
		this._mainFuelView.Flash();
		this._sideFuelView.Flash();
	}
}
