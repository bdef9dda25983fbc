/*
 * Keeps a fixed number of save slots and one GamePrefs object, turns them into a single text
 * string and back, and saves them locally or to an external saved-file service. The constructor
 * registers the instance that getinstance returns, builds empty slots and then loads local data.
 * Play happens on crntGameProgress, which is a separate clone of a slot. Its changes reach the
 * slot array only when SetGameProgress or SetCurrentAndSave copies it back. Local saving and
 * loading go through _metaDataEncryption, which is built with this object, the shared object and
 * DATA_NAME.
 */
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class FileManager : ISaveObject {
    static FileManager _instance;
    MetaDataEncryption _metaDataEncryption;
    SharedObject _sharedObject;
    GameProgressFactory _gameProgressFactory;
    bool _firstPlay;
    bool _isEmpty;
    GamePrefs _gamePrefs;
    /// <summary>
    /// One entry per slot, of length _numFiles. CreateGame fills each entry, and SetGameProgress
    /// replaces entries later.
    /// </summary>
    GameProgress[] _gameProgress;
    int _numFiles;
    string _fileName;
    GameProgress _crntGameProgress;
    MainGame _main;
    /// <summary>
    /// Holds the string from the latest Encode call. It stays empty until the first call.
    /// </summary>
    string _lastEncoded;
    public static string DATA_NAME = "GameData";
    /// <summary>
    /// Separates the prefs and the slots in the encoded string, so a slot encoding must not contain
    /// it. SetGameProgress looks for it in each slot encoding.
    /// </summary>
    static string SEPARATOR = "*";
    /// <summary>
    /// Written in place of an empty slot's encoding. Decode reads it back as an empty slot.
    /// </summary>
    public static string EMPTY_FILE = "[EMPTY]";

    /// <summary>
    /// Order matters here. CreateGame must run before Load because Decode fills the existing prefs
    /// and slot objects instead of making new ones.
    /// </summary>
    public FileManager(MainGame main, GameProgressFactory gameProgressFactory, int numFiles, string fileName) {
        this._lastEncoded = string.Empty;
        if(!RuntimeServices.EqualityOperator(_instance, null)) new Error("FileManager already instanciated");
        _instance = this;
        this._main = main;
        this._gameProgressFactory = gameProgressFactory;
        this._sharedObject = SharedObject.getLocal(fileName);
        // True when the stored data is null or empty at startup. It is computed once, before
        // anything is loaded.
        this._firstPlay = (this._sharedObject.data == string.Empty || this._sharedObject.data == null);
        this._metaDataEncryption = new MetaDataEncryption(this, this._sharedObject, DATA_NAME);
        this._numFiles = numFiles;
        this._fileName = fileName;
        this.CreateGame();
        this.Load();
    }

    /// <summary>
    /// SetGameProgress marks each stored slot non-empty, so the loop sets isEmpty back to true
    /// afterwards. Save is off because nothing is loaded yet, and copy is off so the factory's own
    /// instance is stored.
    /// </summary>
    void CreateGame() {
        this._gameProgress = new GameProgress[_numFiles];
        this._gamePrefs = _gameProgressFactory.GetNewGamePrefs(_main);

        for(int i = 0; i < _numFiles; i++) {
            GameProgress gp = _gameProgressFactory.GetNewInstance();
            this.SetGameProgress(i, gp, false, false);
            gp.isEmpty = true;
        }

        this._isEmpty = true;
    }

    /// <summary>
    /// Clears each slot object in place instead of replacing it, rebuilds the prefs with defaults,
    /// then saves. crntGameProgress is not touched.
    /// </summary>
    virtual public void Clear() {
        this._gamePrefs = _gameProgressFactory.GetNewGamePrefs(_main);
        for(int i = 0; i < _numFiles; i++) this.GetGameProgress(i).Clear();
        this._isEmpty = true;
        this.SaveToSharedObject();
    }

    /// <summary>
    /// When nothing is stored, the default prefs and the empty slots from CreateGame stay in place.
    /// </summary>
    void Load() {
        string sData = _metaDataEncryption.EncryptedLoad();
        if(sData == null || sData == string.Empty) _isEmpty = true;
        else {
            this._isEmpty = false;
            this.Decode(sData);
        }
    }

    virtual public void LoadFromExternString(string s) {
        // The literal text "null" counts as no data, the same as null or an empty string. In that
        // case Clear saves the defaults.
        if(s == null || s == string.Empty || s == "null") {
            _isEmpty = true;
            this.Clear();
            return;
        }

        this._isEmpty = false;
        this.Decode(s);
    }

    /// <summary>
    /// Sets isEmpty to false after each save. As a result, Clear and the empty branch of
    /// LoadFromExternString both end with isEmpty false.
    /// </summary>
    virtual public void SaveToSharedObject() {
        this._metaDataEncryption.EncryptedSave();
        this._isEmpty = false;
    }

    virtual public GameProgress CloneGameProgress(GameProgress gp) {
        return this.CloneGameProgress(gp, null);
    }

    /// <summary>
    /// The clone comes from the factory and takes gp's id. Its data is decoded from savedCode when
    /// given, which lets SetGameProgress reuse an encoding it already made, and from gp.Encode()
    /// otherwise. An empty gp yields an empty clone with no data copied.
    /// </summary>
    virtual public GameProgress CloneGameProgress(GameProgress gp, string savedCode) {
        GameProgress clone = _gameProgressFactory.GetNewInstance();
        clone.id = gp.id;

        if(!gp.isEmpty) {
            if(savedCode == null) clone.Decode(gp.Encode());
            else clone.Decode(savedCode);
            clone.isEmpty = false;
        }

        return clone;
    }

    /// <summary>
    /// Example with two slots: "P*A*[EMPTY]" gives P to the prefs, decodes A into slot 0 and marks
    /// slot 1 empty. If the number of pieces differs from _numFiles, that is recorded as an error
    /// but decoding goes on. A slot whose Decode throws is marked empty and also counts as an
    /// error.
    /// </summary>
    virtual public void Decode(string s) {
        Array v = FlashUtils.mySplit(s, SEPARATOR);
        string sGamePrefs = (string)v.shift();

        GameProgress gp;
        object error = null;

        if(v.length != _numFiles) error = "Incorrect number of files detected";

        // Decoding the prefs also applies language, quality, music and sound through GamePrefs'
        // setters.
        _gamePrefs.Decode(sGamePrefs);

        for(int i = 0; i < _numFiles; i++) {
            gp = GetGameProgress(i);
            string sGameProgress = (string)v.shift();

            // A null piece and the EMPTY_FILE marker both leave the slot empty.
            if(sGameProgress != (EMPTY_FILE) && sGameProgress != null) {
                gp.isEmpty = false;

                try {
                    gp.Decode(sGameProgress);
                } catch(System.Exception err) {
                    gp.isEmpty = true;
                    error = err;
                }
            }

            else gp.isEmpty = true;
        }

        // file corrupted
        if(!RuntimeServices.EqualityOperator(error, null)) {
            // On any error, debug builds also clear the external saved data. All builds then call
            // SaveToSharedObject with the state as decoded, with failed slots empty.
            if(VersionInfo.debugVersion) ExternalAPIManager.getSavedFileAPI().ClearData();

            this.SaveToSharedObject();
            UnityEngine.Debug.LogError("Conflicted File, file deleted"+ error);
        }
    }

    /// <summary>
    /// Writes the prefs, then each slot in order, joined by SEPARATOR with none after the last;
    /// empty slots write EMPTY_FILE. Decode expects exactly this layout.
    /// </summary>
    virtual public string Encode() {
        string s = string.Empty;

        // first encode gameprefs
        s += (_gamePrefs.Encode() + SEPARATOR);

        for(int i = 0; i < _numFiles; i++) {
            GameProgress gp = _gameProgress[i];
            string encoded = (!gp.isEmpty) ? gp.Encode() : EMPTY_FILE;
            if(i < _numFiles - 1) s += (encoded + SEPARATOR);
            else s += encoded;
        }

        this._lastEncoded = s;

        return s;
    }

    /// <summary>
    /// gp is marked non-empty before cloning, so the clone copies its data even when the slot was
    /// empty. This changes the caller's object. The previous current object is destroyed first.
    /// </summary>
    virtual public void SelectGameProgress(GameProgress gp) {
        this.DestroyGameProgress(_crntGameProgress);
        gp.isEmpty = false;
        _crntGameProgress = CloneGameProgress(gp);
    }

    /// <summary>
    /// Starts a fresh current progress for slot id. Nothing is stored in the slot until it is
    /// saved.
    /// </summary>
    virtual public void SelectNewGameProgress(int id) {
        DestroyGameProgress(_crntGameProgress);
        _crntGameProgress = _gameProgressFactory.GetNewInstance();
        _crntGameProgress.id = id;
        _crntGameProgress.isEmpty = false;
    }

    virtual public GameProgress GetGameProgress(int iFile) {
        return _gameProgress[iFile];
    }

    virtual public void SetGameProgress(int iFile, GameProgress gameProgress) {
        SetGameProgress(iFile, gameProgress, true, true);
    }

    virtual public void SetGameProgress(int iFile, GameProgress gameProgress, bool save) {
        SetGameProgress(iFile, gameProgress, save, true);
    }

    /// <summary>
    /// The encoding is made once and reused for the clone when copy is true. The stored object is
    /// marked non-empty and given id iFile whatever id it had. The old occupant's Destroy runs
    /// before it is replaced.
    /// </summary>
    virtual public void SetGameProgress(int iFile, GameProgress gameProgress, bool save, bool copy) {
        string encodeCheck = gameProgress.Encode();
        if(encodeCheck.IndexOf(SEPARATOR) != -1) new Error("File separator found in GameProgress Encode String ("+ SEPARATOR + "). You must use something else.");
        GameProgress myGameProgress = null;
        if(copy) myGameProgress = CloneGameProgress(gameProgress, encodeCheck);
        else myGameProgress = gameProgress;

        myGameProgress.isEmpty = false;
        myGameProgress.id = iFile;
        if(!RuntimeServices.EqualityOperator(_gameProgress[iFile], null)) DestroyGameProgress(_gameProgress[iFile]);

        _gameProgress[iFile] = myGameProgress;

        if(save) this.SaveToSharedObject();
    }

    void SetCurrentAndSave() {
        this.SetCurrentAndSave(-1);
    }

    /// <summary>
    /// -1 means the current progress's own id is used. Save and copy are both on, so the slot gets
    /// a copy and the current object stays separate.
    /// </summary>
    void SetCurrentAndSave(int iFile) {
        int id = iFile != -1 ? iFile : this._crntGameProgress.id;

        if(id == -1) new Error("GameProgress must not equal -1");

        this.SetGameProgress(id, _crntGameProgress);
    }

    virtual public void SaveToExternalAPI() {
        SaveToExternalAPI(true);
    }

    /// <summary>
    /// There are three cases. If logged in to the external API, the current progress is placed in
    /// its slot without a local save, and the whole encoding is sent out. If not logged in and the
    /// prefs have no external-save flag, it saves locally, placing the current progress first when
    /// asked. If not logged in but the flag is set, it only places the current progress in memory
    /// and saves nowhere.
    /// </summary>
    virtual public void SaveToExternalAPI(bool placeCurrent) {
        if(ExternalAPIManager.getSavedFileAPI().getloggedIn()) {
            if(placeCurrent) SetGameProgress(crntGameProgress.id, crntGameProgress, false);
            string encoded = this.Encode();
            ExternalAPIManager.getSavedFileAPI().SaveData(encoded, null);
        } else if(!this.gamePrefs.haveASaveFileOnPremiumAPI) {
            if(placeCurrent) this.SetCurrentAndSave();
            else this.SaveToSharedObject();
        } else if(placeCurrent) SetGameProgress(crntGameProgress.id, crntGameProgress, false);
    }

    virtual public void TransferSaveFileToExternalAPI() {
        // onTransferDone is passed as the completion callback; it reloads from the external data.
        ExternalAPIManager.getSavedFileAPI().SaveData(Encode(), new Callback(onTransferDone, this, null));
    }

    void onTransferDone() {
        this.LoadFromSaveAPI();
    }

    /// <summary>
    /// Wipes local state, marks the prefs as having an external save, saves locally, then decodes
    /// the external string and resets the game. If that string is null or empty,
    /// LoadFromExternString's Clear builds new prefs, so the flag set here is not kept in memory.
    /// </summary>
    virtual public void LoadFromSaveAPI() {
        this.Destroy();
        getinstance().gamePrefs.haveASaveFileOnPremiumAPI = true;
        this.SaveToSharedObject();
        this.LoadFromExternString(ExternalAPIManager.getSavedFileAPI().getsavedData());
        _main.Reset();
    }

    /// <summary>
    /// Clear saves the defaults first, and then the shared object itself is cleared.
    /// </summary>
    virtual public void Destroy() {
        this.Clear();
        this._sharedObject.clear();
    }

    virtual public void DestroyGameProgress(GameProgress gp) {
        if(RuntimeServices.EqualityOperator(gp, null)) return;
        gp.Destroy();
    }

    public static FileManager getinstance() {
        if(RuntimeServices.EqualityOperator(_instance, null)) new Error("FileManager not initialized, called FileManager.Init()");
        return _instance;
    }

    /// <summary>
    /// Always reports dirty, and setisDirty ignores its argument.
    /// </summary>
    virtual public bool getisDirty() {
        return true;
    }

    virtual public void setisDirty(bool value) {
    }

    virtual public GameProgress crntGameProgress {
        get {
            return this._crntGameProgress;
        }
    }

    virtual public bool firstPlay {
        get {
            return this._firstPlay;
        }
    }

    virtual public GamePrefs gamePrefs {
        get {
            return this._gamePrefs;
        }
    }

    virtual public bool isEmpty {
        get {
            return this._isEmpty;
        }
    }

    virtual public MainGame main {
        get {
            return this._main;
        }
    }
}
