using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum NodeKind
{
    Path,
    Camera
}

public enum GraphDirection
{
    Left,
    Right
}

/// <summary>
/// A point of the map's graph: the units' path or the camera's track, with how the camera looks
/// there.
/// </summary>
public class GraphNode
{
    public NodeKind Kind;
    public Vector3 position;
    public float CameraFollowK;
    public Vector3 CameraFollowBias;
    public float CameraSize = 8;
    public Vector3 CameraAngle;
}

/// <summary>
/// The nodes of one kind of the map's graph, from left to right.
/// </summary>
public class PlayerGraph
{
    private readonly NodeKind kind;
    private List<GraphNode> nodes = new List<GraphNode>();

    public PlayerGraph(NodeKind kind)
    {
        this.kind = kind;
    }

    public void BuildAllGraph(List<GraphNode> graph)
    {
        nodes = graph.Where(n => n.Kind == kind).OrderBy(n => n.position.x).ToList();
    }

    public GraphNode Left
    {
        get { return nodes[0]; }
    }

    public GraphNode Right
    {
        get { return nodes[nodes.Count - 1]; }
    }

    public float GetGraphWidth()
    {
        return Right.position.x - Left.position.x;
    }

    /// <summary>
    /// The place on the graph at x, clamped to its ends.
    /// </summary>
    public GraphPosition GetNearestPositionByX(float x)
    {
        x = Mathf.Clamp(x, Left.position.x, Right.position.x);
        int i = 1;
        while (i < nodes.Count - 1 && nodes[i].position.x < x)
        {
            i++;
        }
        GraphNode a = nodes[Mathf.Max(i - 1, 0)];
        GraphNode b = nodes[Mathf.Min(i, nodes.Count - 1)];
        float span = b.position.x - a.position.x;
        return new GraphPosition { a = a, b = b, travel = span > 0 ? (x - a.position.x) / span : 0 };
    }
}

/// <summary>
/// A place between two nodes of a graph: travel goes from 0 at a to 1 at b.
/// </summary>
public class GraphPosition
{
    public GraphNode a;
    public GraphNode b;
    public float travel;
    public GraphDirection direction = GraphDirection.Right;

    public Vector3 GetRealPosition()
    {
        return Vector3.Lerp(a.position, b.position, travel);
    }

    public GraphDirection GetDirection()
    {
        return direction;
    }
}
