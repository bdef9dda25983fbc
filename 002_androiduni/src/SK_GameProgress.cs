/*
 * Game progress made of two parts: the global stats from StatsStatic and the hero's
 * MetaHeroProgress, joined by "~" into one string. Decode splits on "~" and hands each part back
 * to its owner. Clear resets the hero progress along with the base.
 */
using System;

[Serializable]
public class SK_GameProgress : GameProgress
{
	
	private String SEPARATOR = "~";

	private MetaHeroProgress _metaHeroProgress;
	    
    public SK_GameProgress()
    {
    	_metaHeroProgress = new MetaHeroProgress();
    }
    
    public override void Init()
    {
    	base.Init();
    }
    
	public override void Destroy()
	{
		base.Destroy();
	}
	
	public override void Clear()
	{
		base.Clear();
		_metaHeroProgress.Clear();
	}
    
	public override String Encode()
	{
        return StatsStatic.getInstance().Encode()	// STATS
        	+ SEPARATOR + _metaHeroProgress.Encode();
	}
    
	public override void Decode(String s)
	{
		UnityScript.Lang.Array array = FlashUtils.mySplit(s, SEPARATOR);
		
		// When three or more parts are present, the first is dropped and the next two are read as
		// stats and hero data.
		if(array.length >= 3) array.shift();
		
		StatsStatic.getInstance().Decode((string)array.shift());         // STATS
		_metaHeroProgress.Decode((string)array.shift());
		
	}
	
	public static SK_GameProgress getGameProgess()
	{
		// Returns null when the current progress is not an SK_GameProgress.
		return FileManager.getinstance().crntGameProgress as SK_GameProgress;
	}
	
	public virtual MetaHeroProgress metaHeroProgress
	{
		get { return _metaHeroProgress; }
	}
	
}
