/*
 * Drives the hero's vertical rocket flight, in which y grows downward and the ground is at py 0.
 * Init reads tuning from game progress, starts both rocket loops silent and hides the sprite;
 * Launch sets the first speed and shows it. Each Update burns main and side fuel, applies thrust
 * and friction, and, once vy reaches 10, switches for good into a falling state. Move adds
 * gravity, which stacks up while falling. Touching py 0 calls Land, and after a countdown the
 * game-over stinger plays and GameOver is called.
 */
using UnityEngine;

[System.Serializable]
public class Hero :SK_Actor
{
	/// <summary>
	/// Length of invulnerability after a hit, also used as the blink length; Init starts the hero
	/// with this full window.
	/// </summary>
	private int INVINCIBLE_TIME = 120;
	
	private  FlashAnimation _anim;
	private double _invincibleTime;
	
	private bool _hasBeenLaunched;
	private bool _hasLanded;
	private bool _isFalling;
	/// <summary>
	/// Countdown to the next burst of exhaust effects; Init starts it at 3 and each burst resets it
	/// to 5.
	/// </summary>
	private float _rocketParticuleWait = 60;
	
	private bool _usingRocket;
	
	
	/// <summary>
	/// Per-frame vy change from the main engine; _rocketSpeed below is the side rockets' share, and
	/// both are read from hero progress in Init.
	/// </summary>
	private float _fuelSpeed;
	private float _rocketSpeed;
	
	/// <summary>
	/// Share of a tank burnt per unit of game speed; the tanks start full at 1.
	/// </summary>
	private float _fuelConsumption;
	private float _sideConsumption;
	
	
	/// <summary>
	/// Main and side fuel levels, where 1 is full; they can dip below 0, and the public getters
	/// clamp that.
	/// </summary>
	private double _fuelPrct;
	private double _sideFuelPrct;
	[System.NonSerialized]
	public static int X_SPEED = 6;

	private SantaAnimationView _santaAnimationView;
	
	
	/// <summary>
	/// Game-speed units to wait after landing before GameOver; the stinger starts once this drops
	/// under 30.
	/// </summary>
	private float _waitAfterLanded;
	
	
	
	/// <summary>
	/// True on frames where either engine gives thrust; it also gates exhaust timing and friction.
	/// </summary>
	public bool hasFuel;
	
	private float _friction;
	private float _launchSpeed;
	
	/// <summary>
	/// Boost countdown set by RocketBoost; inRocketBoostPrct is this divided by _rocketBoostTimeMax
	/// (60), so 30 gives 0.5.
	/// </summary>
	private float _rocketBoostTime;
	private float _rocketBoostTimeMax;
	
	/// <summary>
	/// Keeps the game-over stinger from being started more than once.
	/// </summary>
	private bool _startGameOverStinger;
	
	private Sound2D _fallingSound;
	private Sound2D _rocketSound;
	private Sound2D _rocketPlusSound;
	private MetaSound2D _metaRocketSound;
	private MetaSound2D _metaRocketPlusSound;

	
	// Initialization
	public override void  Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		
		_waitAfterLanded = 120;
		
		_rocketBoostTimeMax = 60;
		
		_startGameOverStinger = false;
		
		hasFuel = true;
		
		
		// The view wraps animationContainer and must exist before SetIdle is called.
		_santaAnimationView = new SantaAnimationView(animationContainer, this);
		
		_rocketBoostTime = 0;
		
		
		
		_santaAnimationView.SetIdle();
		
		
		_invincibleTime = INVINCIBLE_TIME;
		
		_hasBeenLaunched = false;
		_hasLanded = false;
		
		
		_rocketParticuleWait = 3;
		
		mass = 0.5f;
		
			
		_usingRocket = false;
		_isFalling = false;
		
		_fuelPrct = 1;
		_sideFuelPrct = 1;
		
		
		_friction = SK_GameProgress.getGameProgess().metaHeroProgress.ingameFriction;
		_fuelSpeed = SK_GameProgress.getGameProgess().metaHeroProgress.ingameMainSpeed;
		_rocketSpeed =  SK_GameProgress.getGameProgess().metaHeroProgress.ingameSideSpeed;
		_launchSpeed = SK_GameProgress.getGameProgess().metaHeroProgress.ingameCanonLaunch;
		_fuelConsumption = SK_GameProgress.getGameProgess().metaHeroProgress.ingameFuelConsumption;
		_sideConsumption =  SK_GameProgress.getGameProgess().metaHeroProgress.ingameSideConsumption;
		
		
		
		
		// Both rocket loops are created and started once, then stopped at once, so Launch can
		// restart them and Update only changes their volume; Destroy releases them.
		_metaRocketSound = MetaManager.getinstance().CreateMetaSound2D(SK_SfxFactory.ID_SFX_ROCKET_IDLE2);
		_metaRocketPlusSound =  MetaManager.getinstance().CreateMetaSound2D(SK_SfxFactory.ID_SFX_ROCKET_PLUS);
		_metaRocketPlusSound.loop = _metaRocketSound.loop = true;
		_rocketSound = Jukebox.getinstance().PlaySoundFromMeta(_metaRocketSound);
		_rocketPlusSound = Jukebox.getinstance().PlaySoundFromMeta(_metaRocketPlusSound);
		
		_rocketSound.Stop();
		_rocketPlusSound.Stop();
		
		// Stays hidden until Launch.
		animationContainer.visible = false;
		
		
		// Land sets this back to 0.
		yVisualOffSet =-50;
	}
	
	public override void  Destroy()
	{
		_santaAnimationView.Destroy();
		
		// The loops are stopped and handed back to the jukebox before the base teardown.
		_rocketSound.Stop();
		_rocketPlusSound.Stop();
		
		Jukebox.getinstance().DestroySound( _rocketSound);
		Jukebox.getinstance().DestroySound( _rocketPlusSound);
		
		base.Destroy();
	}
	
	public override void  Update(Game context)
	{
		base.Update(context);
		
		
		// After landing only the countdown runs; the animation view is no longer updated.
		if (_hasLanded)
		{
			if (_waitAfterLanded > 0)
			{
				// Counts down by game speed; at speed 1 the stinger starts 90 units after landing
				// and GameOver fires 30 units later.
				_waitAfterLanded -= context.speedManager.GetSpeed();
				if (_startGameOverStinger == false && _waitAfterLanded < 30)
				{
					_startGameOverStinger = true;
					MusicTrack tempMusicTrack = Jukebox.getinstance().FadeToMusic(SK_SfxFactory.ID_MUSIC_STINGER_GAME_OVER, 120);
					tempMusicTrack.Play(0, 1);
				}
				
				if (_waitAfterLanded <= 0)
				{
					SK_Game.getinstance().GameOver();
				}
			} 
		}
		else
		{
			// Before Launch nothing moves; only the animation view updates.
			if (_hasBeenLaunched)
				if (! _hasLanded)
			{
				if ( ! _isFalling)
				{
					// Items are collected by dealing damage to the item team at (px, py - vy).
					if (canCollectItem)
						context.ammoManager.DoDamageAt(context, (int)px, (int)(py - vy), 0, 0, 60, 1, context.teamFactory.ALLY_ITEM_TEAM, this, layer.metaLayer);
					
					if (isInvincible)
						_invincibleTime -= context.speedManager.GetSpeed();
					// The exhaust timer only runs while there is thrust or a boost.
					if (hasFuel || _rocketBoostTime > 0)
						_rocketParticuleWait -= context.speedManager.GetSpeed();
					
					// Each burst spawns the central exhaust; with side rockets held, two more
					// appear 40 px to either side with -1.25 times vy.
					if (_rocketParticuleWait <= 0)
					{
						_rocketParticuleWait = 5;
						if (_usingRocket)
						{
							(context.gameEffectManager as SK_GameEffectManager).CreateRocketExplosion((int)(px + 40), (int)(py - 25), (int)(vy * -1.25f), 0);
							(context.gameEffectManager as SK_GameEffectManager).CreateRocketExplosion((int)(px - 40), (int)(py - 25), (int)(vy * -1.25f), 0);
						}
						(context.gameEffectManager as SK_GameEffectManager).CreateRocketExplosion((int)px, (int)py, (int)vy, inRocketBoostPrct);
					}
					
					// The main engine thrusts while fuel is above 0, and a boost adds a quarter of
					// side thrust. The volume eases by a tenth of the gap toward 0.5, for example
					// 0, then 0.05, then 0.095.
					if (_fuelPrct > 0)
					{
						_fuelPrct -= context.speedManager.GetSpeed() *_fuelConsumption;
						
						if (_rocketBoostTime > 0)
							vy += _rocketSpeed*0.25f;
						
						vy += _fuelSpeed;
						
						hasFuel = true;
						_rocketSound.SetVolume(_rocketSound.volume + (0.5f - _rocketSound.volume)*0.1f);
					}
					else
					{
						_rocketSound.SetVolume(_rocketSound.volume + (0 - _rocketSound.volume)*0.1f);
						hasFuel = false;
					}
					
					// Side rockets answer the mouse only when no boost runs; during a boost the
					// plus sound rises toward full volume.
					if (inRocketBoostPrct <= 0)
					{
						
						_usingRocket = KeyManager.IsMouseDown();
						if (_usingRocket == true)
							if (_sideFuelPrct > 0)
						{
							_sideFuelPrct -= context.speedManager.GetSpeed() * _sideConsumption;
							SK_Main.getInstance().HideTuto();
							
							vy += _rocketSpeed;
							// With the main tank empty, the side rockets also add half the main
							// thrust and set hasFuel, so friction still applies.
							if ( ! hasFuel)
								vy += _fuelSpeed * 0.5f;
							
							hasFuel = true;
							
							context.camera.ShakeCamera(Mathf.CeilToInt(10));
							
							
							_rocketPlusSound.SetVolume(_rocketPlusSound.volume + (1 - _rocketPlusSound.volume)*0.1f);
						}
						else
						{
							_usingRocket = false;
							_rocketPlusSound.SetVolume(_rocketPlusSound.volume + (0 - _rocketPlusSound.volume)*0.1f);
						}
						else
							_rocketPlusSound.SetVolume(_rocketPlusSound.volume + (0 - _rocketPlusSound.volume)*0.1f);
					}
					else
					{
						_usingRocket = false;
						_rocketPlusSound.SetVolume(_rocketPlusSound.volume + (1 - _rocketPlusSound.volume)*0.1f);
					}
					
					
					
					// Friction damps vy only on frames that have thrust.
					if (hasFuel)
						vy *= _friction;
					
					// A vy of 10 or more means moving down: powered flight ends for good, the
					// level event is told, music fades and the falling sound starts.
					if (vy >= 10)
					{
						_santaAnimationView.SetFall();
						
						_isFalling = true;
						
						(SK_Game.getinstance().levelEventManager.GetCurrentLevelEvent() as SK_LevelEvent).Falling();
						
						
						Jukebox.getinstance().FadeAllMusicToDestroy();
						
						_fallingSound = Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_SANTA_FALLING);
						SK_Main.getInstance().HideTuto();
						
					}
					
					
					// The boost runs down by game speed and shakes the camera while it lasts.
					if (_rocketBoostTime > 0)
					{
						_rocketBoostTime -= context.speedManager.GetSpeed();
						context.camera.ShakeCamera(Mathf.CeilToInt(10));
					}
				}
				// Checked on every frame after launch, falling or not; py 0 is the ground.
				if (py >= 0)
					Land();
			}
			
			_santaAnimationView.Update();
		}
	}
	
	/// <summary>
	/// Forces the same falling state as the vy &gt;= 10 branch of Update, but from zero speed and
	/// without hiding the tutorial.
	/// </summary>
	public virtual void  DEBUG_Fall()
	{
		vy = 0;
		_santaAnimationView.SetFall();
		
		_isFalling = true;
		
		(SK_Game.getinstance().levelEventManager.GetCurrentLevelEvent() as SK_LevelEvent).Falling();
		
		
		Jukebox.getinstance().FadeAllMusicToDestroy();
		
		_fallingSound = Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_SANTA_FALLING);
	}
	
	/// <summary>
	/// Pins the hero to the ground, with a white flash, a shake and a big explosion, and stops the
	/// falling sound if it still plays.
	/// </summary>
	public virtual void  Land()
	{
		_santaAnimationView.SetLanded();
		
		_rocketSound.SetVolume(0);
		
		py = (float)0;
		
		yVisualOffSet = 0;
		
		_hasLanded = true;
		ScreenManager.getinstance().CreateFlashScreen(0xffffff, 15);
		
		context.camera.ShakeCamera(Mathf.CeilToInt(20));
		
		(SK_Game.getinstance().gameEffectManager as SK_GameEffectManager).CreateBigExplosion((int)px, (int)py);
		
		Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_SANTA_FALL);
		if (_fallingSound.isPlaying)
		{
			_fallingSound.Stop();
			Jukebox.getinstance().DestroySound(_fallingSound);
		}
	}
	
	/// <summary>
	/// vy becomes _launchSpeed times (0.5 + 0.5 × prct), so prct 0 gives half speed; with
	/// _launchSpeed 40 and prct 0.5 it is 30.
	/// </summary>
	public virtual void  Launch(double prct)
	{
		_hasBeenLaunched = true;
		vy = (float)(_launchSpeed*0.5f + _launchSpeed * 0.5f * prct); 
		
		ScreenManager.getinstance().CreateFlashScreen(0xffffff, 5);
		
		animationContainer.visible = true;
		
		
		_rocketSound.Play(true);
		_rocketPlusSound.Play(true);
		
		_rocketSound.SetVolume(0);
		_rocketPlusSound.SetVolume(0);
		
	}
	
	/// <summary>
	/// Kicks vy upward by 25 only when no boost is active; calling it during a boost just refills
	/// the timer to 60.
	/// </summary>
	public virtual void  RocketBoost()
	{
		if (_rocketBoostTime <= 0)
			vy -= 25;
		
		_rocketBoostTime = _rocketBoostTimeMax;
	}
	
	
	public override void  Move()
	{
		base.Move();
		
		if (_hasBeenLaunched && !_hasLanded)
		{
			// Horizontal control only applies before falling.
			if (!_isFalling)
				vx = handleMove.x;
			else
			{
				vx = 0;
				// While falling, gravity stacks: one extra grav above 10, two above 50 and four
				// above 150. The shake is min(vy × 0.5, 20), so vy 30 gives 15.
				if (vy > 10)
					vy += grav;
				
				if (vy > 50)
					vy += grav;
				
				if (vy > 150)
					vy += grav * 2;
				
				context.camera.ShakeCamera((int)Mathf.Min(vy * 0.5f, 20));
				
				_rocketSound.SetVolume(_rocketSound.volume + (1 - _rocketSound.volume)*0.005f);
			}
			
			// Gravity is applied at half strength, and not at all during a boost.
			if (_rocketBoostTime <= 0)
				vy += grav * 0.5f;
			
			Moteur.StickToGround(context, this, GetLineInView().vectorArray, GetPointInView().vectorArray);
		}
	}
	
	protected override void  Hit(Ammo ammo)
	{
		base.Hit(ammo);
		
		// Tints the hero, flashes red and restarts the invulnerability and blinking for the same
		// time.
		FadeTintFromTo(context, 255, 255, 255, 1, 0, 0, 0, 1, 0.1f);
		ScreenManager.getinstance().CreateFlashScreen(0xff0000, 5);
		
		_invincibleTime = INVINCIBLE_TIME;
		Blink(INVINCIBLE_TIME, null);
	}
	
	protected override void  Die()
	{
		// Three big explosions at one spot, a strong shake, then the sprite is hidden.
		base.Die();
		(context.gameEffectManager as SK_GameEffectManager).CreateBigExplosion((int)px, (int)py);
		(context.gameEffectManager as SK_GameEffectManager).CreateBigExplosion((int)px, (int)py);
		(context.gameEffectManager as SK_GameEffectManager).CreateBigExplosion((int)px, (int)py);
		
		context.camera.ShakeCamera(30);
		
		animationContainer.visible = false;
	}
	
	/// <summary>
	/// The countdown only drops during powered flight, so the hero stays invincible at other times
	/// until it runs out.
	/// </summary>
	public virtual bool isInvincible
	{
		get
		{
			return _invincibleTime > 0;
		}
	}
	
	public override bool canBeHit
	{
		get
		{
			return  ! isInvincible;
		}
	}
	
	public override bool canMove
	{
		get
		{
			// Allowed only if the base allows it and the hero is not dead; canBehave and canShoot
			// follow the same rule.
			bool temp = base.canMove;
			
			if (temp)
				temp = ! IsDead();
			
			return temp;
		}
	}
	
	public override bool canBehave
	{
		get
		{
			bool temp = base.canBehave;
			
			if (temp)
				temp = ! IsDead();
			
			return temp;
		}
	}
	public override bool canShoot
	{
		get
		{
			bool temp = base.canShoot;
			
			if (temp)
				temp = ! IsDead();
			
			return temp;
		}
	}
	
	private bool canCollectItem
	{
		get
		{
			return true;
		}
	}
	
	public virtual MetaMKHero metaHero
	{
		get
		{
			return metaInfo as MetaMKHero;
		}
	}
	
	public virtual MovieClip pupille
	{
		get
		{
			return _anim.getChildByName("pupille") as MovieClip;
		}
	}
	
	/// <summary>
	/// Adds 0.1 to each tank, capped at 1; 0.95 becomes 1.0, and -0.05 becomes 0.05.
	/// </summary>
	public virtual void  AddFuel()
	{
		
		_fuelPrct += 0.1f;
		_sideFuelPrct += 0.1f;
		
		
		if (_fuelPrct > 1.0f)
			_fuelPrct = 1.0f;
		
		if (_sideFuelPrct > 1.0f)
			_sideFuelPrct = 1.0f;
		
	}
	
	
	public virtual bool hasBeenLaunched
	{
		get
		{
			return _hasBeenLaunched;
		}
	}
	
	
	public virtual double fuelPrct
	{
		get
		{
			// Clamps at 0 because the tank can overshoot below zero.
			return Mathf.Max((float)_fuelPrct, 0);
		}
	}
	
	public virtual double sideFuelPrct
	{
		get
		{
			return Mathf.Max((float)_sideFuelPrct, 0);
		}
	}
	
	public virtual bool isFalling
	{
		get
		{
			return _isFalling;
		}
	}
	
	public virtual bool usingRocket
	{
		get
		{
			return _usingRocket;
		}
	}
	
	public virtual double inRocketBoostPrct
	{
		get
		{
			// This can dip below 0 when the countdown overshoots, which is why callers test for <=
			// 0.
			return _rocketBoostTime / _rocketBoostTimeMax;
		}
	}
}
