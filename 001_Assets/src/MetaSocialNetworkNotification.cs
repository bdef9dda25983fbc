/// <summary>
/// Describes a message to post for a social network user: the target user, message text, two
/// titles, a description, a link and a thumbnail address. The constructor fills every text field
/// with default strings and leaves userTarget null. Callers overwrite what they need through the
/// setters, each of which stores its value as given.
/// </summary>
[System.Serializable]
public class MetaSocialNetworkNotification {
    MetaSocialNetworkUser _userTarget;
    string _msgTxt;
    string _title1Txt;
    string _title2Txt;
    string _descTxt;
    string _link;
    string _thumbnailUrl;

    public MetaSocialNetworkNotification() {
        this._msgTxt = "Custom msg";
        this._title1Txt = "Game Name";
        this._title2Txt = "<b>by Sample Games</b>";
        this._descTxt = "Game Description";
        this._link = "http://www.samplegames.example/";
        this._thumbnailUrl = "http://www.samplegames.example/Logo100x100wAddress.png";
    }

    virtual public MetaSocialNetworkUser userTarget {
        get {
            return this._userTarget;
        }
        set {
            this._userTarget = value;
        }
    }

    virtual public string msgTxt {
        get {
            return this._msgTxt;
        }
        set {
            this._msgTxt = value;
        }
    }

    virtual public string thumbnailUrl {
        get {
            return this._thumbnailUrl;
        }
        set {
            this._thumbnailUrl = value;
        }
    }

    virtual public string descTxt {
        get {
            return this._descTxt;
        }
        set {
            this._descTxt = value;
        }
    }

    virtual public string link {
        get {
            return this._link;
        }
        set {
            this._link = value;
        }
    }

    virtual public string title1Txt {
        get {
            return this._title1Txt;
        }
        set {
            this._title1Txt = value;
        }
    }

    virtual public string title2Txt {
        get {
            return this._title2Txt;
        }
        set {
            this._title2Txt = value;
        }
    }
}
