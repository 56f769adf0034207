// Stand-in for cInput, the key binding asset: actions that the game names, each bound to a key,
// over the engine's Input.
using System.Collections.Generic;
using UnityEngine;

public static class cInput
{
    private static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>();

    public static void SetKey(string action, KeyCode key)
    {
        keys[action] = key;
    }

    public static bool GetKeyDown(string action)
    {
        KeyCode key;
        return keys.TryGetValue(action, out key) && Input.GetKeyDown(key);
    }

    public static string GetText(string action)
    {
        KeyCode key;
        return keys.TryGetValue(action, out key) ? key.ToString() : "";
    }
}
