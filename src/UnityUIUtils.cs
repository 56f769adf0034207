using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes, sprites and texts of the Unity UI widgets.
/// </summary>
public static class UnityUIUtils
{
    public static void SetWidth(RectTransform rect, float width)
    {
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
    }

    public static void SetHeight(RectTransform rect, float height)
    {
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
    }

    /// <summary>
    /// Changes the widget's size over a fifth of a second.
    /// </summary>
    public static void SetSize(this RectTransform rect, int width, int height)
    {
        UnityTweenWidth.Begin(rect, 0.2f, width);
        UnityTweenHeight.Begin(rect, 0.2f, height);
    }

    public static void SetSpriteName(this Image image, string spriteName)
    {
        image.sprite = new Sprite { name = spriteName };
    }

    /// <summary>
    /// Sets the text, with NGUI's colour marks ([rrggbb] ... [-]) made Unity's rich text.
    /// </summary>
    public static void SetText(this Text label, string text)
    {
        text = Regex.Replace(text, @"\[([0-9a-fA-F]{6})\]", "<color=#$1>");
        label.text = text.Replace("[-]", "</color>");
    }
}
