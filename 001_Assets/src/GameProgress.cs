/// <summary>
/// Base class for one save slot's data. Encode returns an empty string, and Decode and Destroy do
/// nothing until a subclass overrides them. id starts at -1 and isEmpty at true. Clear runs Destroy
/// then Init, and Clone needs FileManager to be constructed already.
/// </summary>
[System.Serializable]
public class GameProgress : ISaveObject {
    bool _isEmpty;
    int _id;

    public GameProgress() {
        this._id = -1;
        this.Init();
    }

    virtual public void Init() {
        this._isEmpty = true;
    }

    virtual public GameProgress Clone() {
        return FileManager.getinstance().CloneGameProgress(this);
    }

    virtual public void Decode(string s) {
    }

    virtual public string Encode() {
        return string.Empty;
    }

    virtual public void Destroy() {
    }

    virtual public void Clear() {
        this.Destroy();
        this.Init();
    }


    virtual public bool getisDirty() {
        return true;
    }

    virtual public void setisDirty(bool value) {
    }

    virtual public bool isEmpty {
        get {
            return this._isEmpty;
        }
        set {
            this._isEmpty = value;
        }
    }

    virtual public int id {
        get {
            return this._id;
        }
        set {
            this._id = value;
        }
    }
}
