/*
 * Drives the level on each update. Init places the background view, the action and canon effects,
 * a camera target actor and five clouds, and caches the hero and whether the game was passed.
 * UpdateLevel, skipped while paused, scrolls the background with the hero's height and moves the
 * camera target ahead of the hero with smoothing. While the hero is launched and not falling, it
 * also counts down a timer that spawns bonus items near the top of the view. Destroy releases the
 * background view and the camera actor, and Falling moves the action effect under the hero.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class SK_LevelEvent : LevelEvent
{
	private AnimationView _backAnimView;

	private GameEffect _actionFx;

	private Actor _actorCam;

	/// <summary>
	/// Eased copy of hero.vy, added to the camera target's height.
	/// </summary>
	private double _vySmooth;

	/// <summary>
	/// Countdown to the next item roll, lowered by the game speed on each update.
	/// </summary>
	private double _nextItem;

	private GameEffect _fxCanon;

	private Array _clouds;

	private Hero _hero;

	private bool _hasPassedGame;

	public SK_LevelEvent()
	{
		_clouds = new Array();
	}

	public override void Init(MetaObject metaLevelEvent, Game context)
	{
		base.Init(metaLevelEvent, context);
		_backAnimView = new AnimationView(context.actionLayer.GetLevelPartContainer());
		_backAnimView.SetAnim(SK_AnimationFactory.ID_LEVELDUMMY);
		_backAnimView.anim.y = ((float)720);
		_actionFx = context.gameEffectManager.CreateStaticFx(SK_AnimationFactory.ID_LEVEL_1_ACTION, GameEffectContainerId.BELOW, -36, 0, context.actionLayer.metaLayer, -1, true);
		_fxCanon = context.gameEffectManager.CreateStaticFx(SK_AnimationFactory.ID_FX_CANON, GameEffectContainerId.ABOVE, 240, 0, context.actionLayer.metaLayer, -1, true);
		// Shows the frame of the equipped canon and holds it there.
		_fxCanon.animation.SetCurrentFrame(SK_GameProgress.getGameProgess().metaHeroProgress.equippedCanon.frameIngame);
		_fxCanon.animation.isPlayingAnim = false;
		_actorCam = PhysicManager.getinstance().CreateActor(context.actionLayer.metaLayer);
		context.camera.SetDynamicFollow(_actorCam);
		_actorCam.px = (float)240;
		_actorCam.py = (float)260;
		_vySmooth = 0;
		_nextItem = 15;
		SK_Game.getinstance().ingame.Start();
		// Clears clouds left from an earlier Init before adding five new ones.
		while (_clouds.length > 0)
		{
			_clouds.pop();
		}
		for (int i = 0; i < 5; i++)
		{
			// x lies in 0 to 480 and y in -720 to 0.
			_clouds.push((context.gameEffectManager as SK_GameEffectManager).CreateCloud((int)(Math.random() * 480.0), (int)(-720.0 + Math.random() * 720.0)));
		}
		_hasPassedGame = SK_GameProgress.getGameProgess().metaHeroProgress.hasPassedGame;
		// UpdateLevel reads the hero through this field, so Init must run first.
		_hero = context.GetPlayer1() as Hero;
	}

	public virtual void Falling()
	{
		// Places the action effect 317 left of the hero: a hero at 1000 gives 683.
		_actionFx.px = hero.px - 240 - 36 - 41;
	}

	public override void Destroy()
	{
		base.Destroy();
		_backAnimView.Destroy();
		PhysicManager.getinstance().DestroyPhysicObject(_actorCam);
	}

	public override void UpdateLevel(Game context)
	{
		base.UpdateLevel(context);
		if (SK_Game.getinstance().paused)
		{
			return;
		}
		if (_hasPassedGame)
		{
			// Once the game has been passed, the camera bounds are set again on every update.
			SK_Game.instance.camera.SetBounds(-500000f, 5300000f, -99999999f, 80f);
		}
		if (SK_Game.getinstance().hasCalledVictory)
		{
			_backAnimView.anim.y = SK_Game.MAX_HEIGHT * 0.1f;
		}
		else
		{
			// Maps height to a background offset: a hero at py = -MAX_HEIGHT/2 gives 720 + 1944 =
			// 2664 before the cap at MAX_HEIGHT * 0.1.
			_backAnimView.anim.y = 720f + (0f - hero.py) / SK_Game.MAX_HEIGHT * 3888f;
			_backAnimView.anim.y = Math.min(_backAnimView.anim.y, SK_Game.MAX_HEIGHT * 0.1f);
		}
		_actorCam.px = hero.px;
		// Leads the hero by 140 plus twice its vertical speed: a hero at 0 with vy -10 gives -160
		// before smoothing.
		_actorCam.py = hero.py - 140 + hero.vy * 2;
		_actorCam.py = (float)(_actorCam.py + _vySmooth);
		if (!(_actorCam.py >= -1000))
		{
			_fxCanon.animationContainer.visible = false;
		}
		// While falling, the camera target closes 60% of its gap to the hero on each update: a gap
		// of 100 leaves 40.
		if (hero.isFalling)
		{
			if (!(hero.vy <= 150))
			{
				_actorCam.py = _actorCam.py + (hero.py - _actorCam.py) * 0.6f;
			}
			else
			{
				_actorCam.py = _actorCam.py + (hero.py - _actorCam.py) * 0.6f;
			}
		}
		else
		{
			// Otherwise the smoothing moves 10% toward hero.vy: from 0 toward -50 it reaches -5.
			_vySmooth += (hero.vy - _vySmooth) * 0.10000000149011612;
		}
		if (!hero.isFalling && hero.hasBeenLaunched)
		{
			_nextItem -= context.speedManager.GetSpeed();
			// At zero or below, the timer resets to 30 and one random roll is drawn.
			if (!(_nextItem > 0))
			{
				_nextItem = 30;
				// One roll is tested against every rate, so several items can spawn at once: roll
				// 0.2 with coin rates 0.3, 0.25 and 0.1 spawns the first two.
				float roll = Math.random();
				float ingameCoin1Rate = SK_GameProgress.getGameProgess().metaHeroProgress.ingameCoin1Rate;
				float ingameCoin2Rate = SK_GameProgress.getGameProgess().metaHeroProgress.ingameCoin2Rate;
				float ingameCoin3Rate = SK_GameProgress.getGameProgess().metaHeroProgress.ingameCoin3Rate;
				float ingameFuelRate = SK_GameProgress.getGameProgess().metaHeroProgress.ingameFuelRate;
				float ingameRocketRate = SK_GameProgress.getGameProgess().metaHeroProgress.ingameRocketRate;
				// No rocket drops while a rocket boost is running.
				if (!(hero.inRocketBoostPrct <= 0))
				{
					ingameRocketRate = 0f;
				}
				// Spawn x falls within hero.px - 160 to hero.px + 240; y is the view's upper
				// border plus hero.vy, minus 50 to 250.
				if (!(roll >= ingameCoin1Rate))
				{
					(SK_Game.getinstance().itemManager as SK_ItemManager).SpawnCashBonus1((int)(Math.random() * 400.0 - 200.0 + 40.0 + hero.px), (int)(context.camera.GetYUpBorder(context.actionLayer) + hero.vy - 50.0 - Math.random() * 200.0));
				}
				if (!(roll >= ingameCoin2Rate))
				{
					(SK_Game.getinstance().itemManager as SK_ItemManager).SpawnCashBonus2((int)(Math.random() * 400.0 - 200.0 + 40.0 + hero.px), (int)(context.camera.GetYUpBorder(context.actionLayer) + hero.vy - 50.0 - Math.random() * 200.0));
				}
				if (!(roll >= ingameCoin3Rate))
				{
					(SK_Game.getinstance().itemManager as SK_ItemManager).SpawnCashBonus3((int)(Math.random() * 400.0 - 200.0 + 40.0 + hero.px), (int)(context.camera.GetYUpBorder(context.actionLayer) + hero.vy - 50.0 - Math.random() * 200.0));
				}
				if (!(roll >= ingameFuelRate))
				{
					(SK_Game.getinstance().itemManager as SK_ItemManager).SpawnFuelBonus((int)(Math.random() * 400.0 - 200.0 + 40.0 + hero.px), (int)(context.camera.GetYUpBorder(context.actionLayer) + hero.vy - 50.0 - Math.random() * 200.0));
				}
				if (!(roll >= ingameRocketRate))
				{
					(SK_Game.getinstance().itemManager as SK_ItemManager).SpawnRocket((int)(Math.random() * 400.0 - 200.0 + 40.0 + hero.px), (int)(context.camera.GetYUpBorder(context.actionLayer) + hero.vy - 50.0 - Math.random() * 200.0));
				}
			}
		}
	}

	public virtual Hero hero
	{
		get { return _hero; }
	}
}
