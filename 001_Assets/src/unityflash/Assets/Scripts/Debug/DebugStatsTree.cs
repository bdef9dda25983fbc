/*
 * Debug tree node listing the values of a StatsGroup, one child per stat. Update labels child i
 * with the stat's value, using "Stats[i] : value" when the stat's debugName equals
 * StatsGroup.AUTO_NAME and its debugName otherwise. Children missing at index i are created on
 * demand, which covers stats added after construction.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugStatsTree : DebugTree{
	
	private StatsGroup _statGroup;
	
	public DebugStatsTree(StatsGroup statGroup){
		
		_statGroup = statGroup;
		
		for (int i = 0; i < _statGroup.numStats; i++) {
			AddChild(new DebugTree());
		}
		name = _statGroup.name;
	}
	public override void Update(Game context){
		base.Update(context);
		for (int i = 0; i < _statGroup.numStats; i++) {
			if(GetChildAt(i) == null){
				AddChild(new DebugTree());
			}
			if(_statGroup.GetStats(i).debugName == StatsGroup.AUTO_NAME)
				GetChildAt(i).name = "Stats["+i+"] : " +_statGroup.GetValue(i);
			else
				GetChildAt(i).name = _statGroup.GetStats(i).debugName+" : "+_statGroup.GetValue(i);
		}
	}
	
}
