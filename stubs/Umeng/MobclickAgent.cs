// Stand-in for Umeng's analytics SDK for Unity (MobclickAgent): an analytics service that records
// each event and pause in MobclickAgent.calls and logs it. The component starts the session, with
// the game's version, when it is added.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MobclickAgent : MonoBehaviour
{
    /// <summary>Every call made to the SDK, as "method(arguments)".</summary>
    public static readonly List<string> calls = new List<string>();

    public static string gameVersion;

    void Awake()
    {
        Record("start", gameVersion);
    }

    public static void onEvent(string eventId, Dictionary<string, string> attributes)
    {
        Record("onEvent", eventId, string.Join(" ", attributes.Select(a => a.Key + "=" + a.Value)));
    }

    public static void onPause()
    {
        Record("onPause");
    }

    private static void Record(string method, params object[] args)
    {
        string call = method + "(" + string.Join(", ", args) + ")";
        calls.Add(call);
        Debug.Log("[umeng] " + call);
    }
}
