// Stand-in for the Unity engine (UnityEngine): the legacy networking that the game calls only in a
// network game. The game is single-player here (NetworkLogic.IsNetworkGame() is false), so these
// only let the code run: an RPC reaches no other peer.
using System;

namespace UnityEngine
{
    public enum RPCMode
    {
        Others
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute
    {
    }

    public class NetworkView : Component
    {
        public void RPC(string name, RPCMode mode, params object[] args)
        {
        }
    }
}
