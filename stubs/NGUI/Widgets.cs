// Stand-in for NGUI (Tasharen's UI kit): the widgets (labels, sprites, buttons), anchors, the UI
// root and the click listener. The host's text renderer prints what a widget shows (ScreenText).
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    private const int CharWidth = 10;
    private const int LineHeight = 20;

    public string text = string.Empty;

    // The size the text takes: its longest line across, its lines down.
    public Vector2 localSize
    {
        get
        {
            string[] lines = (text ?? string.Empty).Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Mathf.Max(longest, line.Length);
            }
            return new Vector2(longest * CharWidth, lines.Length * LineHeight);
        }
    }

    // A typewriter on the label shows only the part typed so far.
    internal override string ScreenText
    {
        get
        {
            TypewriterEffect typewriter = GetComponent<TypewriterEffect>();
            string shown = typewriter != null ? typewriter.Typed(text) : text;
            return color == Color.white || string.IsNullOrEmpty(shown) ? shown : shown + " [" + NGUIText.EncodeColor(color) + "]";
        }
    }
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
    public float fillAmount = 1f;

    internal override string ScreenText
    {
        get
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return null;
            }
            return "sprite " + spriteName + (fillAmount < 1f ? " " + Mathf.RoundToInt(fillAmount * 100) + "%" : "");
        }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    // The object that shows the button's state; the button's own object unless set.
    public GameObject tweenTarget;

    void Awake()
    {
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            EventDelegate.Execute(onClick);
        }
    }

    internal override string ScreenText { get { return "button"; } }
}

public class UIAnchor : MonoBehaviour
{
}

// The root of the UI: the widgets under it are laid out for a screen manualHeight units high.
public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    internal override bool IsWidgetRoot { get { return true; } }
}

// Passes the messages that the UI sends to an object on to delegates.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
