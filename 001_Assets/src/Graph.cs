/*
 * Holds nodes and directed links in two lists and finds paths between nodes with a breadth-first
 * search. Links point from node1 to node2, and a search also follows them backwards when
 * bidirectionnal is true. The search stores its progress in each node's state, resetting every
 * node to READY first.
 */
using Boo.Lang.Runtime;
using UnityScript.Lang ;

[System.Serializable]
public class Graph {
    Array _nodes, _links;

    public Graph() {
        this._nodes = new Array();
        this._links = new Array();
    }

    /// <summary>
    /// Empties both lists, calling Destroy on each node and link as it is removed.
    /// </summary>
    virtual public void Destroy() {
        while(_nodes.length > 0) (_nodes.shift() as GraphNode).Destroy();
        while(_links.length > 0) (_links.shift() as GraphLink).Destroy();
    }

    virtual public void AddNode(GraphNode node) {
        _nodes.push(node);
    }

    virtual public void AddLink(GraphLink link) {
        _links.push(link);
    }

    virtual public void RemoveNode(GraphNode node) {
        Utils.RemoveFromArray(_nodes, node);
    }

    virtual public void RemoveLink(GraphLink link) {
        Utils.RemoveFromArray(_links, link);
    }

    virtual public Array ContagionResearch(GraphNode start, GraphNode end, bool bidirectionnal) {
        if(!Contains(start)) new Error("Start Node is not in graph");
        else if(!Contains(end)) new Error("End Node is not in graph");

        Array todo = new Array();

        int indexCountTodo = 0;
        Array parents = new Array();
        int parentsWaitingIndex = 1;
        Array adj = null;
        GraphNode pointedNode = null;

        bool goalReached = false;

        Array path = new Array();

        InitAllNodes();

        todo.push(start);
        start.state = GraphNode.WAITING;

        while(indexCountTodo < todo.length && !goalReached) {
            pointedNode = todo[indexCountTodo] as GraphNode;
            if(pointedNode == end) goalReached = true;
            else {
                pointedNode.state = GraphNode.ANALYZED;
                adj = GetAdjacents(pointedNode, bidirectionnal);

                for(int i = 0; i < adj.length; i++) {
                    if((adj[i] as GraphNode).state == GraphNode.READY) {
                        todo.push(adj[i]);
                        parents[parentsWaitingIndex] = pointedNode;
                        parentsWaitingIndex++;
                        (adj[i] as GraphNode).state = GraphNode.WAITING;
                    }
                }
                indexCountTodo++;
            }
        }

        // construct path reversed
        if(!goalReached) return path;
        path.push(pointedNode);

        // Stops at start, whose parents entry was never set.
        while(indexCountTodo < parents.length && !RuntimeServices.EqualityOperator(parents[indexCountTodo], null)) {
            path.push(parents[indexCountTodo]);
            indexCountTodo = Utils.GetIndexOfElem(todo, parents[indexCountTodo]);
        }
        
        // reverse path and return it
        
        return path.reverse();
    }

    /// <summary>
    /// A node can appear more than once when several links join the same pair; the READY check in
    /// the search still queues it only once.
    /// </summary>
    virtual public Array GetAdjacents(GraphNode node, bool bidirectionnal) {
        Array adj = new Array();

        for(int i = 0; i < _links.length; i++) {
            GraphLink link = (GraphLink) _links[i];
            if(RuntimeServices.EqualityOperator(link.node1, node)) adj.push(link.node2);
            if(bidirectionnal && RuntimeServices.EqualityOperator(link.node2, node)) adj.push(link.node1);
        }
        return adj;
    }

    virtual public bool Contains(GraphNode node) {
        return Utils.IsInArray(_nodes, node);
    }

    void InitAllNodes() {
        for(int i = 0; i < _nodes.length; i++) (_nodes[i] as GraphNode).state = GraphNode.READY;
    }

    /// <summary>
    /// Returns the first link from node1 to node2, or in either direction when bidirectionnal is
    /// true, and null when there is none.
    /// </summary>
    virtual public GraphLink GetLink(GraphNode node1, GraphNode node2, bool bidirectionnal) {
        for(int i = 0; i < _links.length; i++) {
            GraphLink link = (GraphLink) _links[i];
            if(RuntimeServices.EqualityOperator(link.node1, node1) && RuntimeServices.EqualityOperator(link.node2, node2)) return link;
            if(bidirectionnal && RuntimeServices.EqualityOperator(link.node2, node1) && RuntimeServices.EqualityOperator(link.node1, node2)) return link;
        }
        return null;
    }

    virtual public GraphNode GetNodeAt(int i) {
        return (GraphNode) _nodes[i];
    }

    virtual public GraphLink GetLinkAt(int i) {
        return (GraphLink) _links[i];
    }

    virtual public int numNodes {
        get {
            return this._nodes.length;
        }
    }

    virtual public int numLinks {
        get {
            return this._links.length;
        }
    }

    virtual protected Array nodes {
        get {
            return this._nodes;
        }
    }

    virtual protected Array links {
        get {
            return this._links;
        }
    }
}
