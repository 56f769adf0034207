using UnityEngine;

/// <summary>
/// Moves a unit along the path graph: its place on the graph and its speed along x.
/// </summary>
public class GraphTraveler : Script
{
    public PlayerGraph graph;
    public GraphPosition graphPosition;
    public float zOffset;
    private float x;
    private float velocityX;

    public Vector3 WorldPosition
    {
        get { return graphPosition.GetRealPosition() + new Vector3(0, 0, zOffset); }
    }

    public float GetVelocityX()
    {
        return velocityX;
    }

    public void Place(PlayerGraph graph, float x, float zOffset, GraphDirection direction)
    {
        this.graph = graph;
        this.zOffset = zOffset;
        this.x = x;
        graphPosition = graph.GetNearestPositionByX(x);
        graphPosition.direction = direction;
        transform.position = WorldPosition;
    }

    /// <summary>
    /// Moves toward x at the speed for this frame, facing the way it goes.
    /// </summary>
    public void MoveTowards(float targetX, float speed)
    {
        if (!enabled)
        {
            return;
        }
        float next = Mathf.MoveTowards(x, targetX, speed * Time.deltaTime);
        velocityX = Time.deltaTime > 0 ? (next - x) / Time.deltaTime : 0;
        GraphDirection direction = velocityX < 0 ? GraphDirection.Left : velocityX > 0 ? GraphDirection.Right : graphPosition.direction;
        x = next;
        graphPosition = graph.GetNearestPositionByX(x);
        graphPosition.direction = direction;
        transform.position = WorldPosition;
    }

    public void Stop()
    {
        velocityX = 0;
    }
}
