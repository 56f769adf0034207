using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skirmish map: a straight path from the left side's base to the right side's, the camera's
/// track above it, and the building spawns, mirrored for the two sides.
/// </summary>
public static class SkirmishMap
{
    public const float Width = 144;
    public const float MainSpawn = 8;

    /// <summary>
    /// The spawns of the left half, by x: generator spawns (wood or crystal, with what they hold),
    /// and tower or rally point spawns. The right half mirrors them; the middle one stands alone.
    /// </summary>
    private static readonly float[] GeneratorSpawns = { 16, 23, 38, 46, 62 };
    private static readonly float[] TowerSpawns = { 30, 54 };
    private const float MiddleSpawn = Width / 2;

    public static List<GraphNode> MakeGraph()
    {
        var graph = new List<GraphNode>();
        for (float x = 0; x <= Width; x += Width / 8)
        {
            graph.Add(new GraphNode { Kind = NodeKind.Path, position = new Vector3(x, 0, 0) });
            graph.Add(new GraphNode { Kind = NodeKind.Camera, position = new Vector3(x, 4, -10), CameraSize = 8 });
        }
        return graph;
    }

    /// <summary>
    /// Each spawn's x, the roles it allows and the resources it holds.
    /// </summary>
    public static IEnumerable<KeyValuePair<float, BuildingRole[]>> Spawns()
    {
        var generator = new[] { BuildingRole.WoodGenerator, BuildingRole.CrystalGenerator };
        var tower = new[] { BuildingRole.DefenseTower, BuildingRole.RallyPoint };
        foreach (float x in GeneratorSpawns)
        {
            yield return new KeyValuePair<float, BuildingRole[]>(x, generator);
            yield return new KeyValuePair<float, BuildingRole[]>(Width - x, generator);
        }
        foreach (float x in TowerSpawns)
        {
            yield return new KeyValuePair<float, BuildingRole[]>(x, tower);
            yield return new KeyValuePair<float, BuildingRole[]>(Width - x, tower);
        }
        yield return new KeyValuePair<float, BuildingRole[]>(MiddleSpawn, tower);
    }

    public static GameResources SpawnResources(BuildingRole[] roles)
    {
        return roles.Length > 0 && roles[0] == BuildingRole.WoodGenerator ? new GameResources(20000, 10000, 0, 0) : new GameResources();
    }

    public static readonly GameResources MainSpawnResources = new GameResources(100000, 100000, 0, 0);
    public static readonly GameResources StartResources = new GameResources(400, 200, 0, 0);
}
