// Stand-in for the Unity engine's legacy networking (UnityEngine): Network.player, this device on
// the network, whose address is this machine's own (127.0.0.1), as the game runs on one machine here.
namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress
        {
            get { return "127.0.0.1"; }
        }
    }

    public static class Network
    {
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer(); }
        }
    }
}
