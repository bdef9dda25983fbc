/*
 * Keeps a numbered list of up to 50 stats, each with its default, and turns their values into a
 * string and back. NewStats hands out ids 0, 1, 2 in order, and every other method indexes by
 * those ids. Each new group adds itself to a static list that getallStatsGroup returns.
 */
using UnityScript.Lang;

[System.Serializable]
public class StatsGroup {
    public static string AUTO_NAME = "AUTO";
    static UnityScript.Lang.Array _allStatsGroup = new UnityScript.Lang.Array();
    string SEPARATOR;
    Stats[] _stats;
    int _statsIndex;
    SecureNumber[] _defaultStats;
    int _defaultStatsIndex;

    public StatsGroup() {
        SEPARATOR = "[STATG]";
        // Both arrays have a fixed size, so a 51st NewStats call indexes past their end.
        _stats = new Stats[50];
        _defaultStats = new SecureNumber[50];

        StatsGroup._allStatsGroup.push(this);
    }

    virtual public int NewStats() {
        return this.NewStats(0, "AUTO_NAME");
    }

    virtual public int NewStats(float defaultValue, string debugName) {
        Stats s = new Stats(new SecureNumber(defaultValue), debugName);
        _stats[_statsIndex] = s;
        _statsIndex++;
        
        // The default is kept in its own SecureNumber, so later SetValue calls on the live stat
        // leave it intact for ResetToDefault.
        _defaultStats[_defaultStatsIndex] = new SecureNumber(defaultValue);
        _defaultStatsIndex++;

        return _statsIndex - 1;
    }

    virtual public Stats GetStats(int id) {
        return _stats[id];
    }

    virtual public float GetValue(int id) {
        return _stats[id].secureNumber.value;
    }

    virtual public void SetValue(int id, float value) {
        _stats[id].secureNumber.value = value;
    }

    virtual public void AddValue(int id, float value) {
        SetValue(id, GetValue(id) + value);
    }

    virtual public void ResetToDefault() {
        for(int i = 0; i < _statsIndex; i++) SetValue(i, _defaultStats[i].value);
    }

    virtual public string Encode() {
        string sEncoded = string.Empty;

        // Example: values 3 and 5 give "3[STATG]5". The trailing separator is cut off, and an
        // empty group gives an empty string.
        for(int i = 0; i < _statsIndex; i++) sEncoded += GetValue(i) + SEPARATOR;
        if(_statsIndex > 0) sEncoded = sEncoded.Substring(0, (sEncoded).Length - (SEPARATOR).Length);

        return sEncoded;
    }

    virtual public void Decode(string s) {
        if(s == string.Empty || s == null) return;
        Array v = FlashUtils.mySplit(s, SEPARATOR);
        int val = 0;

        for(int i = 0; i < v.length; i++) {
            // Values are matched to ids by position and cast to int, which drops any fractional
            // part.
            val = (int)FlashUtils.myParseFloat((string)v[i]);
            if(!FlashUtils.myIsNan(val)) SetValue(i, val);
        }
    }

    virtual public int numStats {
        get {
            return this._statsIndex;
        }
    }

    virtual public string name {
        get {
            return "StatsGroup";
        }
    }

    public static UnityScript.Lang.Array getallStatsGroup() {
        return StatsGroup._allStatsGroup;
    }
}
