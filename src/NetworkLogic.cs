using UnityEngine;

/// <summary>
/// The network game. The game is single-player here, so it is never a network game, and what the
/// network would make or destroy on every peer is made or destroyed here only.
/// </summary>
public static class NetworkLogic
{
    public static bool IsNetworkGame()
    {
        return false;
    }

    public static Transform NetworkInstantiate(Transform prefab)
    {
        return Object.Instantiate(prefab);
    }

    public static void NetworkDestroy(GameObject gameObject)
    {
        Object.Destroy(gameObject);
    }
}
