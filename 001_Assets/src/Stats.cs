/// <summary>
/// Pairs a SecureNumber holding a stat's current value with a name used for debugging; StatsGroup
/// creates and reads these.
/// </summary>
[System.Serializable]
public class Stats {
    string _debugName;
    SecureNumber _secureNumber;

    public Stats(SecureNumber secureNumber, string debugName) {
        this._secureNumber = secureNumber;
        this._debugName = debugName;
    }

    virtual public string debugName {
        get {
            return this._debugName;
        }
    }

    virtual public SecureNumber secureNumber {
        get {
            return this._secureNumber;
        }
    }
}
