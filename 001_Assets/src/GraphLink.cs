/*
 * An edge between two GraphNode objects. Graph reads it as pointing from node1 to node2 unless a
 * search asks for both directions. HaveNode matches either end, and Destroy drops both references.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class GraphLink {
    GraphNode _node1, _node2;

    public GraphLink(GraphNode node1, GraphNode node2) {
        this._node1 = node1;
        this._node2 = node2;
    }

    virtual public void Destroy() {
        this._node1 = null;
        this._node2 = null;
    }

    virtual public bool HaveNode(GraphNode n) {
        return RuntimeServices.EqualityOperator(node1, n) || RuntimeServices.EqualityOperator(node2, n);
    }

    virtual public GraphNode node1 {
        get {
            return this._node1;
        }
    }

    virtual public GraphNode node2 {
        get {
            return this._node2;
        }
    }
}
