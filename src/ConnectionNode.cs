/*
 * Node of a connection graph built from damage chunks. It keeps three separate lists of other
 * nodes (children, connected nodes and neighbors) plus the connection point recorded for each
 * connected node. SetParent keeps depth and neighbor links in step with the parent, AddConnection
 * records a link and its point, and the removal methods unlink both sides of each pair. The
 * getters hand out the live lists, so callers that change them change this node's state.
 */
using System.Collections.Generic;
using Svelto.DataStructures;

internal sealed class ConnectionNode
{
    private FasterList<ConnectionNode> _children;
    private FasterList<ConnectionNode> _connectedNodes;
    private FasterList<ConnectionNode> _neighbors;
    private List<ConnectionPoint> _connectionPoints;
    private Dictionary<ConnectionNode, ConnectionPoint> _connectionPointsByNode;
    private ConnectionNode _parent;
    public bool isLocked;
    public bool isHovered;
    public bool isMarked;
    private ChunkDamageInfo _nodeData;
    private int _depth;

    public ConnectionNode()
    {
        _neighbors = new FasterList<ConnectionNode>(CubeGraphSizes.InitialListCapacity());
        _children = new FasterList<ConnectionNode>(CubeGraphSizes.InitialListCapacity());
        _connectedNodes = new FasterList<ConnectionNode>(CubeGraphSizes.InitialListCapacity());
        _connectionPointsByNode = new Dictionary<ConnectionNode, ConnectionPoint>();
    }

    public ChunkDamageInfo GetNodeData()
    {
        return _nodeData;
    }

    public void SetNodeData(ChunkDamageInfo nodeData)
    {
        _nodeData = nodeData;
        // Connection points are cached from the chunk's type info, and GetConnectionPoints returns
        // null until this runs.
        _connectionPoints = _nodeData.GetTypeInfo().connectionPoints;
    }

    public ConnectionNode GetParent()
    {
        return _parent;
    }

    public void SetParent(ConnectionNode parent)
    {
        // The old parent drops this node from its neighbors first, so reparenting does not leave
        // this node listed among the old parent's neighbors.
        if (_parent != null)
        {
            _parent.RemoveNeighbor(this);
        }
        _parent = parent;
        if (_parent != null)
        {
            // Depth is the parent's depth + 1, so a parent at depth 2 gives 3. Descendants keep
            // their old depth until UpdateDepth is called on each of them.
            SetDepth(_parent.GetDepth() + 1);
        }
        else
        {
            SetDepth(0);
        }
        if (_parent != null)
        {
            _parent.AddNeighbor(this);
        }
    }

    public int GetDepth()
    {
        return _depth;
    }

    private void SetDepth(int depth)
    {
        _depth = depth;
    }

    public void AddConnection(ConnectionNode node, ConnectionPoint point)
    {
        _children.Add(node);
        _connectedNodes.Add(node);
        // A repeated node overwrites its point but is added to both lists again.
        _connectionPointsByNode[node] = point;
    }

    public void AddChild(ConnectionNode node)
    {
        _children.Add(node);
    }

    public void RemoveChild(ConnectionNode node)
    {
        _children.UnorderredRemove(node);
        // Only the children and neighbor lists shrink here; _connectedNodes and the point map keep
        // the node.
        _neighbors.UnorderredRemove(node);
    }

    public void RemoveAllChildren()
    {
        // Walks backwards because each step shrinks _children, and each step also removes this
        // node from the child's own lists.
        for (int i = _children.Count - 1; i >= 0; i--)
        {
            _children[i].RemoveChild(this);
            RemoveChild(_children[i]);
        }
    }

    public void RemoveAllConnections()
    {
        for (int i = _connectedNodes.Count - 1; i >= 0; i--)
        {
            // Both sides drop each other from children and neighbors. RemoveChild never touches
            // _connectedNodes, so this list stays whole through the loop.
            _connectedNodes[i].RemoveChild(this);
            RemoveChild(_connectedNodes[i]);
        }
    }

    public FasterList<ConnectionNode> GetChildren()
    {
        return _children;
    }

    public FasterList<ConnectionNode> GetConnectedNodes()
    {
        return _connectedNodes;
    }

    public FasterList<ConnectionNode> GetNeighbors()
    {
        return _neighbors;
    }

    public void UpdateDepth()
    {
        if (_parent != null)
        {
            SetDepth(_parent.GetDepth() + 1);
        }
    }

    public void AddNeighbor(ConnectionNode node)
    {
        _neighbors.Add(node);
    }

    public void RemoveNeighbor(ConnectionNode node)
    {
        _neighbors.UnorderredRemove(node);
    }

    public List<ConnectionPoint> GetConnectionPoints()
    {
        return _connectionPoints;
    }

    public ConnectionPoint GetConnectionPoint(ConnectionNode node)
    {
        // Throws KeyNotFoundException for a node that was never given to AddConnection.
        return _connectionPointsByNode[node];
    }
}
