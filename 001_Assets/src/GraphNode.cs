/// <summary>
/// A graph vertex with a position and a search state. Graph's search resets each node to READY (0),
/// marks queued nodes WAITING and visited ones ANALYZED; x and y play no part in it.
/// </summary>
[System.Serializable]
public class GraphNode {
    public static int READY;
    public static int WAITING = 1;
    public static int ANALYZED = 2;
    int _state;
    float _x, _y;

    public GraphNode(float x, float y) {
        this._x = x;
        this._y = y;
    }

    virtual public void Destroy() {
    }

    virtual public int state {
        get {
            return this._state;
        }
        set {
            this._state = value;
        }
    }

    virtual public float x {
        get {
            return this._x;
        }
        set {
            this._x = value;
        }
    }

    virtual public float y {
        get {
            return this._y;
        }
        set {
            this._y = value;
        }
    }
}
