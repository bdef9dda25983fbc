/*
 * Holds the game-wide managers and the team factory, fixed at construction and read through
 * getters. Game.Init takes one instance from the MetaGame and forwards its manager accessors to
 * it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameManagers
{
	private AmmoManager _ammoMgr;
	private BehaviorManager _behaviorMgr;
	private GameEffectManager _gameFxMgr;
	private EnemyManager _enemyMgr;
	private HeroManager _heroMgr;
	private LevelEventManager _levelEventMgr;
	private ItemManager _itemMgr;
	private MetaManager _metaMgr;
	private SpeedManager _speedMgr;
	private WeaponManager _weaponMgr;
	private TeamFactory _teamFactory;

	/// <summary>
	/// Arguments are positional, and their order differs from the field order: the level event
	/// manager comes before the hero manager. No checks are made, so a null argument is stored as
	/// it is and only shows up when its getter's result is used.
	/// </summary>
	public GameManagers(AmmoManager ammo, BehaviorManager beha, GameEffectManager gameFx, EnemyManager enemy, LevelEventManager levelEvent, HeroManager hero, ItemManager item, MetaManager meta, SpeedManager spd, WeaponManager weapon, TeamFactory teamFactory)
	{
		_ammoMgr = ammo;
		_behaviorMgr = beha;
		_gameFxMgr = gameFx;
		_enemyMgr = enemy;
		_heroMgr = hero;
		_levelEventMgr = levelEvent;
		_itemMgr = item;
		_metaMgr = meta;
		_speedMgr = spd;
		_weaponMgr = weapon;
		_teamFactory = teamFactory;
	}

	public virtual AmmoManager ammoMgr
	{
		get { return _ammoMgr; }
	}

	public virtual BehaviorManager behaviorMgr
	{
		get { return _behaviorMgr; }
	}

	public virtual GameEffectManager gameFxMgr
	{
		get { return _gameFxMgr; }
	}

	public virtual EnemyManager enemyMgr
	{
		get { return _enemyMgr; }
	}

	public virtual HeroManager heroMgr
	{
		get { return _heroMgr; }
	}

	public virtual ItemManager itemMgr
	{
		get { return _itemMgr; }
	}

	public virtual MetaManager metaMgr
	{
		get { return _metaMgr; }
	}

	public virtual SpeedManager speedMgr
	{
		get { return _speedMgr; }
	}

	public virtual WeaponManager weaponMgr
	{
		get { return _weaponMgr; }
	}

	public virtual TeamFactory teamFactory
	{
		get { return _teamFactory; }
	}

	public virtual LevelEventManager levelEventMgr
	{
		get { return _levelEventMgr; }
	}
}
