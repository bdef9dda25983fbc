/// <summary>
/// Holds one leaderboard's identifier on each of several score services. The values are fixed at
/// construction and read-only afterwards.
/// </summary>
[System.Serializable]
public class MetaExternalScoreboard {
    int _idBoardGS;
    string _idBoardMochi;
    string _idBoardGameCenter;
    string _idBoardOF;
    string _idBoardGameCircle;

    public MetaExternalScoreboard(int idBoardGS, string idBoardMochi, string idBoardGameCenter, string idBoardOF, string idBoardGameCircle) {
        this._idBoardGS = idBoardGS;
        this._idBoardMochi = idBoardMochi;
        this._idBoardGameCenter = idBoardGameCenter;
        this._idBoardOF = idBoardOF;
        this._idBoardGameCircle = idBoardGameCircle;
    }

    virtual public int idBoardGS {
        get {
            return this._idBoardGS;
        }
    }

    virtual public string idBoardMochi {
        get {
            return this._idBoardMochi;
        }
    }

    virtual public string idBoardGameCenter {
        get {
            return this._idBoardGameCenter;
        }
    }

    /// <summary>
    /// Returns the value passed to the constructor as idBoardOF.
    /// </summary>
    virtual public string idBoardOpenFeint {
        get {
            return this._idBoardOF;
        }
    }

    virtual public string idBoardGameCircle {
        get {
            return this._idBoardGameCircle;
        }
    }
}
