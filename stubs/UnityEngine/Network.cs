// Stand-in for the Unity engine's legacy networking (UnityEngine: NetworkView, NetworkViewID,
// RPCMode, the [RPC] attribute), only so far as lets a single-player game run: there are no peers,
// so a call sent to the others reaches no one.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct NetworkViewID
    {
        internal int id;
    }

    public enum RPCMode
    {
        Others
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute
    {
    }

    public class NetworkView : Behaviour
    {
        private static int nextId = 1;
        private readonly NetworkViewID id = new NetworkViewID { id = nextId++ };

        public NetworkViewID viewID
        {
            get { return id; }
        }

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            // No peers in a single-player game: nothing is sent.
        }

        public static NetworkView Find(NetworkViewID viewID)
        {
            return FindObjectsOfType<NetworkView>().FirstOrDefault(v => v.viewID.Equals(viewID));
        }
    }
}
