/// <summary>
/// The network game. The game is single-player here, so it is never a network game.
/// </summary>
public static class NetworkLogic
{
    public static bool IsNetworkGame()
    {
        return false;
    }
}
