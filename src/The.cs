using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The parts of the match that every component reaches.
/// </summary>
public static class The
{
    public static Camera camera;
    public static List<GraphNode> Graph;
    public static UI ui;
    public static GameLogic gameLogic;
    public static Players Players;
    public static Cells Cells;
}

/// <summary>
/// The sides of the match.
/// </summary>
public class Players : List<PlayerClass>
{
    public PlayerClass Local;
}
