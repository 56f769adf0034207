using UnityEngine;

/// <summary>
/// The skirmish level's root: its Awake and Start build the match, and each frame it runs the
/// parts of the match that have a ManualUpdate.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public const string SceneName = "Skirmish";

    /// <summary>What the skirmish scene holds: the object with the game's start component.</summary>
    public static void MakeScene()
    {
        new GameObject("GameLogic").AddComponent<GameLogic>();
    }

    void Awake()
    {
        Debug.Log("GameLogic: skirmish level " + Application.loadedLevelName + " started");
        Session.StartServices();
    }
}
