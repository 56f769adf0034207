using UnityEngine;

/// <summary>
/// A short message beside a widget, with an icon, that goes away by itself.
/// </summary>
public class SmallPopup : Script
{
    private const float ShowTime = 2;

    public static void CallSmallPopup(Transform near, string title, string icon, string subtitle, string text, Transform parent, string sound, bool persistent)
    {
        Debug.Log("Popup: " + title);
        var popup = new GameObject("SmallPopup").AddComponent<UILabel>();
        popup.transform.SetParent(near, false);
        popup.text = title;
        popup.gameObject.AddComponent<UISprite>().spriteName = icon;
        if (!persistent)
        {
            Destroy(popup.gameObject, ShowTime);
        }
    }
}
