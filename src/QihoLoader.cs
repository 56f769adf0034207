using UnityEngine;

/// <summary>
/// The Qihoo login that the game's Android loader gets from the Qihoo SDK before the game starts:
/// its JSON (id, nick, name, avatar). Here the setting "qiho.login".
/// </summary>
public static class QihoLoader
{
    public static string loginData { get { return PlayerPrefs.GetString("qiho.login", "{}"); } }
}
