/*
 * Game preferences that add a sound volume and a music volume, each on a 0 to 100 scale, to the
 * base GamePrefs fields, and store everything in one separated string. Decode restores the fields
 * in Encode's order and then applies them to the game: language, quality, Jukebox volumes, and the
 * music and sound switches. Setting either volume property updates the Jukebox immediately.
 */
using System;

[Serializable]
public class SK_GamePrefs : GamePrefs
{
	private double _soundVolume;
	
	private double _musicVolume;
	
	public SK_GamePrefs(MainGame main) : base(main)
	{
		// Both volumes start at 100, which is full volume once divided by 100 for the Jukebox.
		_soundVolume 	= 100;
		_musicVolume 	= 100;
	}
	
	public override String Encode()
	{
	    // The field order must match Decode; unlike MetaHeroProgress, this string keeps its
	    // trailing separator.
	    return quality
	            + SEPARATOR + language
	            + SEPARATOR + (musicOn ? "1" : "0")
	            + SEPARATOR + (soundOn ? "1" : "0")
	            + SEPARATOR + (haveASaveFileOnPremiumAPI ? "1" : "0")
	            + SEPARATOR + _soundVolume
	            + SEPARATOR + _musicVolume
	            + SEPARATOR;
	}
	
	public override void Decode(String s) 
	{
	    UnityScript.Lang.Array array = FlashUtils.mySplit(s, SEPARATOR);
	    quality             = (int)FlashUtils.myParseFloat((string)array.shift());
	    language            = (string)array.shift();
	    musicOn             = ((string)array.shift() == "1" ? true : false);
	    soundOn             = ((string)array.shift() == "1" ? true : false);
	    haveASaveFileOnPremiumAPI = ((string)array.shift() == "1" ? true : false);
	    _soundVolume 	    = FlashUtils.myParseFloat((string)array.shift());
	    _musicVolume 		= FlashUtils.myParseFloat((string)array.shift());
	    
        // A null language, the literal text "null", or the forced-default flag each replace it
        // with the default language before it is applied.
        if(language == "null" || language == null || VersionInfo.defaultLanguageForcedOnLoad) {
            language = VersionInfo.defaultLanguage;
        }
	    SetLanguage(language);
	    SetQuality(quality);
	    // Stored volumes run from 0 to 100; a stored 50, for example, becomes 0.5 for the Jukebox.
	    Jukebox.getinstance().SetFxVolume((float)(_soundVolume / 100));
	    Jukebox.getinstance().SetMusicVolume((float)(_musicVolume / 100));
	    SetMusicOn(musicOn);
	    SetSoundOn(soundOn);
	}
	
	 public override void SetQuality(int iQuality)
	 {
	 	base.SetQuality(iQuality);
	 	UpdateQuality(iQuality);
	 }
	
	 /// <summary>
	 /// Every known quality level sets the stage to MEDIUM, so the chosen level only changes the
	 /// stored preference; any other id leaves the stage quality as it was.
	 /// </summary>
	 public virtual void UpdateQuality(int i)
	 {
		if(i == QUALITY_LOW) {
			main.stage.quality = StageQuality.MEDIUM;
			// Protoype: no highqual
		}
		else if(i == QUALITY_MED) {
			main.stage.quality = StageQuality.MEDIUM; 
			//Protoype: no highqual
		}
		else if(i == QUALITY_HIGH) {
			main.stage.quality = StageQuality.MEDIUM;
			// HIGH was huge on browser build...
		}
		else {
			new Error("Wrong QualityId : Use GamePrefs.QUALITY_XXX");
		}
		
	 }
	
	 public virtual double soundVolume 
	 {
	 	set {
	 		_soundVolume = value;
	 		Jukebox.getinstance().SetFxVolume((float)(value / 100)); 
	 	}
	 	get { return _soundVolume; }
	 }
	 
	 public virtual double musicVolume 
	 {
	 	set {
	 		_musicVolume = value;
	 		Jukebox.getinstance().SetMusicVolume((float)(value / 100)); 
	 	}
	 	get { return _musicVolume; }
	 }
		
}
