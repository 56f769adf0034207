using UnityEngine;

public static class Utils
{
    /// <summary>
    /// An argument of the page the game runs in: here the PlayerPrefs setting "web.NAME", empty
    /// where it is not set.
    /// </summary>
    public static string GetWebArgument(string name)
    {
        return PlayerPrefs.GetString("web." + name);
    }

    public static void SetFullscreen(bool fullscreen)
    {
        Screen.fullScreen = fullscreen;
    }
}
