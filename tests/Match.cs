/*
 * Starts a skirmish match from KEY=VALUE settings and advances it in fixed 0.05 s frames for the
 * tests.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the skirmish level as the host does and runs its frames.
/// </summary>
public static class Match
{
    public const float Step = 0.05f;

    public static void Start(params string[] settings)
    {
        EngineHost.Reset();
        foreach (string setting in settings)
        {
            // Each setting is split on every '=', so its value is only what lies up to the next
            // '='.
            string[] pair = setting.Split('=');
            PlayerPrefs.SetString(pair[0], pair[1]);
        }
        EngineHost.AddScene(GameLogic.SceneName, GameLogic.MakeScene);
        Application.LoadLevel(GameLogic.SceneName);
        // One frame lets the new scene's objects run their start-up before a test reads them.
        Run(Step);
    }

    public static void Run(float seconds)
    {
        // Runs whole frames while the elapsed time is short of the target. For example, 0.12 s
        // runs frames at 0, 0.05 and 0.10, three in all, and 0 s runs none.
        for (float t = 0; t < seconds; t += Step)
        {
            EngineHost.Frame(Step);
        }
    }

    public static PlayerClass Local
    {
        get { return The.Players.Local; }
    }

    public static BuildingSpawn SpawnAt(float x)
    {
        // Throws unless exactly one spawn stands at that x.
        return The.gameLogic.buildingSpawns.Single(s => s.transform.position.x == x);
    }
}
