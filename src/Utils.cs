using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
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

    /// <summary>
    /// The text written count times over ("*", 3 gives "***").
    /// </summary>
    public static string Multiply(string text, int count)
    {
        return new StringBuilder().Insert(0, text, count).ToString();
    }

    public static void SetFullscreen(bool fullscreen)
    {
        Screen.fullScreen = fullscreen;
    }

    /// <summary>
    /// Writes each character outside ASCII as \uXXXX (the Cyrillic letter in an item kind's name),
    /// so the text saves as plain ASCII.
    /// </summary>
    public static string EncodeNonAsciiCharacters(string value)
    {
        var result = new StringBuilder();
        foreach (char c in value)
        {
            result.Append(c > 127 ? "\\u" + ((int)c).ToString("x4") : c.ToString());
        }
        return result.ToString();
    }

    public static string DecodeEncodedNonAsciiCharacters(string value)
    {
        return Regex.Replace(value, @"\\u([0-9a-fA-F]{4})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
    }

    public static void ToggleFullscreen()
    {
        SetFullscreen(!IsFullscreen());
    }

    public static bool IsFullscreen()
    {
        return Screen.fullScreen;
    }

    /// <summary>
    /// A fraction shown on a bar, in steps of a tenth, so that the bar changes less often.
    /// </summary>
    public static float RoundForUI(this float value)
    {
        return Mathf.Round(value * 10) / 10;
    }
}
