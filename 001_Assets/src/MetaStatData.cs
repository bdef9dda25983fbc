/// <summary>
/// Pairs a stat's name and value with a type string. The two-argument constructor sets type to
/// TYPE_MAX. The three-argument constructor and the setter accept any string without checking it
/// against the three TYPE_ constants.
/// </summary>
[System.Serializable]
public class MetaStatData {
    string _name;
    float _value;
    string _type;
    public static string TYPE_MAX = "max";
    public static string TYPE_MIN = "min";
    public static string TYPE_ADD = "add";

    public MetaStatData(string name, float value) {
        this._name = name;
        this._value = value;
        this._type = MetaStatData.TYPE_MAX;
    }

    public MetaStatData(string name, float value, string type) {
        this._name = name;
        this._value = value;
        this._type = type;
    }

    virtual public string name {
        get {
            return this._name;
        }
        set {
            this._name = value;
        }
    }

    virtual public float value {
        get {
            return this._value;
        }
        set {
            this._value = value;
        }
    }

    virtual public string type {
        get {
            return this._type;
        }
        set {
            this._type = value;
        }
    }
}
