/*
 * Holds the player's settings: quality level, language locale, music and sound switches, and a
 * flag for a save held on the external API. Encode writes them as one string joined by "~", and
 * Decode reads them back in the same order. Decode then runs the Set methods so the text system,
 * stage and jukebox take the loaded values. The Set and Toggle methods have these side effects;
 * the plain property setters only store the value.
 */
using UnityScript.Lang;

[System.Serializable]
public class GamePrefs : ISaveObject {
    public static string SEPARATOR = "~";
    /// <summary>
    /// QUALITY_LOW has no initializer, so it is 0, which makes the levels 0, 1 and 2.
    /// </summary>
    public static int QUALITY_LOW;
    public static int QUALITY_MED = 1;
    public static int QUALITY_HIGH = 2;
    int _quality;
    string _language;
    bool _musicOn;
    bool _soundOn;
    bool _haveASaveFileOnPremiumAPI;
    MainGame _main;

    /// <summary>
    /// Defaults are medium quality, the English locale from TextFactory, music and sound on, and
    /// the flag off. The locale is stored but not applied until SetLanguage or Decode runs.
    /// </summary>
    public GamePrefs(MainGame main) {
        this._quality = GamePrefs.QUALITY_MED;
        this._language = TextFactory.getinstance().LANGUAGE_EN.locale;
        this._musicOn = true;
        this._soundOn = true;
        this._main = main;
    }

    /// <summary>
    /// Example: medium quality, music on, sound off and no external save give "1~" + locale +
    /// "~1~0~0".
    /// </summary>
    virtual public string Encode() {
        return this._quality + SEPARATOR + this._language + SEPARATOR + ((this._musicOn) ? "1" : "0") + SEPARATOR + ((this._soundOn) ? "1" : "0") + SEPARATOR + ((this._haveASaveFileOnPremiumAPI) ? "1" : "0");
    }

    /// <summary>
    /// Pieces must come in Encode's order. A flag is true only when its piece is exactly "1", and
    /// the parsed quality is cast to int.
    /// </summary>
    virtual public void Decode(string s) {
        Array v = FlashUtils.mySplit(s, SEPARATOR);
        this._quality = (int)FlashUtils.myParseFloat((string)v.shift());
        this._language = (string)v.shift();
        this._musicOn = (((string)v.shift()) == "1");
        this._soundOn = (((string)v.shift()) == "1");
        this._haveASaveFileOnPremiumAPI = (((string)v.shift()) == "1");
        this.SetLanguage(_language);
        this.SetQuality(_quality);
        this.SetMusicOn(_musicOn);
        this.SetSoundOn(_soundOn);
    }

    /// <summary>
    /// Stores the value before checking it, so an unknown level stays stored.
    /// </summary>
    virtual public void SetQuality(int iQuality) {
        this._quality = iQuality;

        if(this._quality == QUALITY_LOW) return;
        if(this._quality == QUALITY_MED) return;
        if(this._quality == QUALITY_HIGH) return;

        new Error("Wrong QualityId : Use GamePrefs.QUALITY_XXX");
    }

    virtual public void SetLanguage(string locale) {
        this._language = locale;
        this.UpdateLanguage();
    }

    virtual public void NextLanguage() {
        TextFactory.getinstance().NextLanguage();
        SetLanguage(TextFactory.getinstance().language.locale);
    }

    virtual public void PrevLanguage() {
        TextFactory.getinstance().PrevLanguage();
        SetLanguage(TextFactory.getinstance().language.locale);
    }

    /// <summary>
    /// An unknown locale falls back to VersionInfo.defaultLanguage before it is applied, and the
    /// stage is told of the change on every call.
    /// </summary>
    void UpdateLanguage() {
        if(TextFactory.getinstance().GetLanguageFromLocale(_language) == null) _language = VersionInfo.defaultLanguage;
        TextFactory.getinstance().SetLanguageFromLocale(_language);
        SymbolManager.getInstance().stage.ReportLanguageChanged();
    }

    virtual public void SetMusicOn(bool b) {
        this._musicOn = b;
        Jukebox.getinstance().MuteMusic(!b);
    }

    virtual public void ToggleMusic() {
        this.SetMusicOn(!this._musicOn);
    }

    virtual public void SetSoundOn(bool b) {
        this._soundOn = b;
        Jukebox.getinstance().MuteSound(!b);
    }

    virtual public void ToggleSound() {
        this.SetSoundOn(!this._soundOn);
    }

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0; PrevQuality goes the other way. A value outside the three
    /// levels is left unchanged.
    /// </summary>
    virtual public void NextQuality() {
        if(this._quality == QUALITY_LOW) SetQuality(GamePrefs.QUALITY_MED);
        else if(this._quality == QUALITY_MED) SetQuality(GamePrefs.QUALITY_HIGH);
        else if(this._quality == QUALITY_HIGH) SetQuality(GamePrefs.QUALITY_LOW);
    }

    virtual public void PrevQuality() {
        if(this._quality == QUALITY_LOW) SetQuality(GamePrefs.QUALITY_HIGH);
        else if(this._quality == QUALITY_MED) SetQuality(GamePrefs.QUALITY_LOW);
        else if(this._quality == QUALITY_HIGH) SetQuality(GamePrefs.QUALITY_MED);
    }

    /// <summary>
    /// Always reports dirty, and setisDirty does nothing.
    /// </summary>
    virtual public bool getisDirty() {
        return true;
    }

    virtual public void setisDirty(bool value) {
    }

    virtual public int quality {
        get {
            return this._quality;
        }
        set {
            this._quality = value;
        }
    }

    virtual public string language {
        get {
            return this._language;
        }
        set {
            this._language = value;
        }
    }

    /// <summary>
    /// Setting musicOn or soundOn here does not reach the jukebox; SetMusicOn and SetSoundOn do.
    /// </summary>
    virtual public bool musicOn {
        get {
            return this._musicOn;
        }
        set {
            this._musicOn = value;
        }
    }

    virtual public bool soundOn {
        get {
            return this._soundOn;
        }
        set {
            this._soundOn = value;
        }
    }

    virtual public bool haveASaveFileOnPremiumAPI {
        get {
            return this._haveASaveFileOnPremiumAPI;
        }
        set {
            this._haveASaveFileOnPremiumAPI = value;
        }
    }

    virtual public MainGame main {
        get {
            return this._main;
        }
    }
}
