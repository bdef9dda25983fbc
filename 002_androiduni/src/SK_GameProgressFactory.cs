/*
 * Factory overrides that make the base progress system create the SK_GamePrefs and SK_GameProgress
 * subclasses.
 */
using System;

[Serializable]
public class SK_GameProgressFactory : GameProgressFactory
{
	
	public SK_GameProgressFactory()
	{
		
	}
	
	public override GamePrefs GetNewGamePrefs(MainGame main)
	{
		return new SK_GamePrefs(main);	
	}
	
	public override GameProgress GetNewInstance()
	{
		return new SK_GameProgress();
	}

}
