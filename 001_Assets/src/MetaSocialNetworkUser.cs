/*
 * Holds a social network user's id and display name, plus an optional picture. imgLoaded becomes
 * true once _img is set. Until then imgData returns null, and afterwards it returns the picture's
 * bitmapData.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class MetaSocialNetworkUser {
    string _uid;
    string _name;
    Bitmap _img;
    Callback _loadCallback;

    public MetaSocialNetworkUser(string uid, string name) {
        this._uid = uid;
        this._name = name;
    }

    virtual public string uid {
        get {
            return this._uid;
        }
    }

    virtual public string name {
        get {
            return this._name;
        }
    }

    virtual public BitmapData imgData {
        get {
            if(this._img != null) return this._img.bitmapData;
            return null;
        }
    }

    virtual public bool imgLoaded {
        get {
            return (!RuntimeServices.EqualityOperator(this._img, null));
        }
    }
}
