/// <summary>
/// Holds one purchasable item's identifiers for several stores and payment services, set through a
/// constructor and read through properties.
/// </summary>
[System.Serializable]
public class MetaExternalPremiumItem {
    int _idGS;
    string _idMochiCoin;
    string _idMTV;
    string _idGatcha;
    string _idKong;
    string _idPayVault;
    int _idPayVaultValue;
    string _idInAppApple;
    string _idAmazonIAP;
    string _idGoogleIAP;

    /// <summary>
    /// Sets only the last three identifiers. _idGS and _idPayVaultValue stay 0, and the other
    /// strings stay null.
    /// </summary>
    public MetaExternalPremiumItem(string idInAppApple, string idAmazonIAP, string idGoogleIAP) {
        this._idInAppApple = idInAppApple;
        this._idAmazonIAP = idAmazonIAP;
        this._idGoogleIAP = idGoogleIAP;
    }

    /// <summary>
    /// Takes every identifier, in the same order as the fields.
    /// </summary>
    public MetaExternalPremiumItem(int idGS, string idMochiCoin, string idMTV, string idGatcha, string idKong, string idPayVault, int idPayVaultValue, string idInAppApple, string idAmazonIAP, string idGoogleIAP) {
        this._idGS = idGS;
        this._idMochiCoin = idMochiCoin;
        this._idMTV = idMTV;
        this._idGatcha = idGatcha;
        this._idKong = idKong;
        this._idPayVault = idPayVault;
        this._idPayVaultValue = idPayVaultValue;
        this._idInAppApple = idInAppApple;
        this._idAmazonIAP = idAmazonIAP;
        this._idGoogleIAP = idGoogleIAP;
    }

    virtual public int idGS {
        get {
            return this._idGS;
        }
    }

    virtual public string idMochiCoin {
        get {
            return this._idMochiCoin;
        }
    }

    virtual public string idMTV {
        get {
            return this._idMTV;
        }
    }

    virtual public string idGatcha {
        get {
            return this._idGatcha;
        }
    }

    virtual public string idKong {
        get {
            return this._idKong;
        }
    }

    /// <summary>
    /// The only identifier that can be changed after construction.
    /// </summary>
    virtual public string idInAppApple {
        get {
            return this._idInAppApple;
        }
        set {
            this._idInAppApple = value;
        }
    }

    virtual public string idAmazonIAP {
        get {
            return this._idAmazonIAP;
        }
    }

    virtual public string idGoogleIAP {
        get {
            return this._idGoogleIAP;
        }
    }
}
