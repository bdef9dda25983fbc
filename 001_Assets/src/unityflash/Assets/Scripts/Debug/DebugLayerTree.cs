/*
 * Debug tree node for one level layer. The constructor builds one DebugMovieClipTree child for
 * each of the layer's eight containers and gives each a display label. Each Update refreshes the
 * children through the base class, then renames this node with layerName followed by the total
 * number of direct children across all eight containers. The caller sets layerName. If it is left
 * null, string concatenation treats it as empty and the name reads like "(12)".
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugLayerTree : DebugTree{
	
	private DebugMovieClipTree _debug;
	private DebugMovieClipTree _foreFx;
	private DebugMovieClipTree _enemy;
	private DebugMovieClipTree _ammo;
	private DebugMovieClipTree _hero;
	private DebugMovieClipTree _backFx;
	private DebugMovieClipTree _item;
	private DebugMovieClipTree _levelPart;
	
	private LevelLayer _layer;
	private string _layerName;
	
	public DebugLayerTree(LevelLayer layer){
		_layer = layer;
		// The container getters are called once here. Each child tree keeps the MovieClip it
		// received, so it does not see a container that the layer replaces later.
		_debug = new DebugMovieClipTree(_layer.GetDebugContainer());
		_foreFx = new DebugMovieClipTree(_layer.GetForeFxContainer());
		_enemy = new DebugMovieClipTree(_layer.GetEnemyContainer());
		_ammo = new DebugMovieClipTree(_layer.GetAmmoContainer());
		_hero = new DebugMovieClipTree(_layer.GetHeroContainer());
		_backFx = new DebugMovieClipTree(_layer.GetBackFxContainer());
		_item = new DebugMovieClipTree(_layer.GetItemContainer());
		_levelPart = new DebugMovieClipTree(_layer.GetLevelPartContainer());
	
		_ammo.containerName = "Ammo Container";
		_debug.containerName = "Debug Container";
		_enemy.containerName = "Enemy Container";
		_backFx.containerName = "FX Back Container";
		_foreFx.containerName = "FX Fore Container";
		_hero.containerName = "Hero Container";
		_item.containerName = "Item Container";
		_levelPart.containerName = "Level Container";
		
		AddChild(_debug);
		AddChild(_foreFx);
		AddChild(_enemy);
		AddChild(_ammo);
		AddChild(_hero);
		AddChild(_backFx);
		AddChild(_item);
		AddChild(_levelPart);
	}
	public override void Update(Game context){
		base.Update(context);
		// The total re-reads each container from the layer and counts only direct children. For
		// example, 3 enemies, 2 ammo and 1 hero with everything else empty gives "(6)".
		int nbSprites = 	_layer.GetDebugContainer().numChildren+
								_layer.GetForeFxContainer().numChildren+
								_layer.GetEnemyContainer().numChildren+
								_layer.GetAmmoContainer().numChildren+
								_layer.GetHeroContainer().numChildren+
								_layer.GetBackFxContainer().numChildren+
								_layer.GetItemContainer().numChildren+
								_layer.GetLevelPartContainer().numChildren;
		name = _layerName+"("+nbSprites+")";
	}

	
	public virtual LevelLayer layer
	{
		get{
			return _layer;
		}
	}
	public virtual string layerName
	{
		get{
			return _layerName;
		}
		set{
			_layerName = value;
		}
	}
}
