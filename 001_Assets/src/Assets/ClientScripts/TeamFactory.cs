/*
 * Defines team values as bit flags, with combined teams formed by ORing single flags, for example
 * ALL_PERSO_TEAM = 3. It also maps values to names and names back to values.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamFactory
{
	public int ALLY1_TEAM;
	
	public int ENEMY1_TEAM;
	
	public int ALL_PERSO_TEAM;
	
	public int ALLY_EVENT_TEAM;
	
	public int ENEMY_EVENT_TEAM;
	
	public int ALLY_ITEM_TEAM;
	
	public int ENEMY_ITEM_TEAM;
	
	public int ALL_ITEM_TEAM;
	
	public int ALL_TEAM;
	
	public int NB_TEAM;

	public TeamFactory()
	{
		this.ALLY1_TEAM = 1;
		this.ENEMY1_TEAM = 2;
		this.ALL_PERSO_TEAM = 1 | 2;
		this.ALLY_EVENT_TEAM = 4;
		this.ENEMY_EVENT_TEAM = 8;
		this.ALLY_ITEM_TEAM = 16;
		this.ENEMY_ITEM_TEAM = 32;
		this.ALL_ITEM_TEAM = 16 | 32;
		this.ALL_TEAM = 1 | 2 | 4 | 8 | 16 | 32;
		// Counts the six single-flag teams, not the combined masks.
		this.NB_TEAM = 6;
	}

	public virtual float GetTeamNumberByName(string str)
	{
		// Tries every value from 1 to ALL_TEAM (63) and returns the first whose name matches, or
		// -1 if none does. For example, "ALL_ITEM_TEAM" returns 48.
		for (int i = 1; i <= this.ALL_TEAM; i++) if (this.GetTeamNameById(i) == str) return i;
		return -1f;
	}

	/// <summary>
	/// Only the nine named values get a name; every other value returns null.
	/// </summary>
	public virtual string GetTeamNameById(int i)
	{
		string result = null;
		if (i == this.ALLY1_TEAM)
		{
			result = "ALLY1_TEAM";
		}
		else if (i == this.ENEMY1_TEAM)
		{
			result = "ENEMY1_TEAM";
		}
		else if (i == this.ALL_PERSO_TEAM)
		{
			result = "ALL_PERSO_TEAM";
		}
		else if (i == this.ALLY_EVENT_TEAM)
		{
			result = "ALLY_EVENT_TEAM";
		}
		else if (i == this.ENEMY_EVENT_TEAM)
		{
			result = "ENEMY_EVENT_TEAM";
		}
		else if (i == this.ALLY_ITEM_TEAM)
		{
			result = "ALLY_ITEM_TEAM";
		}
		else if (i == this.ENEMY_ITEM_TEAM)
		{
			result = "ENEMY_ITEM_TEAM";
		}
		else if (i == this.ALL_ITEM_TEAM)
		{
			result = "ALL_ITEM_TEAM";
		}
		else if (i == this.ALL_TEAM)
		{
			result = "ALL_TEAM";
		}
		return result;
	}
}
