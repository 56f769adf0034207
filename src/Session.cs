using UnityEngine;

/// <summary>
/// The player's session: who plays and with what settings, across the scenes.
/// </summary>
public static class Session
{
    public static SessionPlayer sessionPlayer = new SessionPlayer();

    /// <summary>
    /// What collecting a ruby item does.
    /// </summary>
    public static void CollectRubyCallback()
    {
        Debug.Log("Ruby collected");
    }
}
