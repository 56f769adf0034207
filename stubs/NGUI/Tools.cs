// Stand-in for NGUI (Tasharen's UI kit): event delegates, NGUITools' object helpers, colour
// markup, localisation and the typewriter effect.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback callback) { this.callback = callback; }

    // Makes the callback the only one of the list.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = list.FirstOrDefault(d => d.callback == callback);
        if (del == null)
        {
            del = new EventDelegate(callback);
            list.Add(del);
        }
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToList())
        {
            del.callback();
        }
    }
}

public static class NGUITools
{
    // Copies the prefab under the parent, at the parent's origin and scale.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    // Activating also activates every object under it; deactivating hides the object only.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        if (state)
        {
            foreach (Transform child in go.transform)
            {
                SetActive(child.gameObject, true);
            }
        }
        go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }
}

public static class NGUIText
{
    // The colour as "rrggbb", as the text markup [rrggbb] takes it.
    public static string EncodeColor(Color c)
    {
        return Hex(c.r) + Hex(c.g) + Hex(c.b);
    }

    private static string Hex(float channel) { return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255).ToString("x2"); }
}

// No language texts are loaded here, so each key stands for its own text.
public static class Localization
{
    public static string language = "English";
    private static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]>();
    private static string[] languages = new string[0];

    // Loads a table in CSV: a first line "KEY" and the languages, then a key and its texts a line.
    public static void Load(string csv)
    {
        string[] lines = csv.Replace("\r", "").Split('\n');
        languages = lines[0].Split(',');
        foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
        {
            string[] cells = line.Split(',');
            texts[cells[0]] = cells;
        }
    }

    // The text of the key in the language, or the key itself where none is loaded.
    public static string Get(string key)
    {
        string[] cells;
        int column = System.Array.IndexOf(languages, language);
        return column > 0 && texts.TryGetValue(key, out cells) && column < cells.Length ? cells[column] : key;
    }
}

// Shows the text of its key on the label of its object.
public class UILocalize : MonoBehaviour
{
    public string key;

    void OnEnable() { Localize(); }

    public void Localize()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(key))
        {
            label.text = Localization.Get(key);
        }
    }
}

// Types the text of the label on its object: the label shows a few more characters each frame.
public class TypewriterEffect : MonoBehaviour
{
    public float charsPerSecond = 20f;
    private float typed;

    void Update() { typed += charsPerSecond * Time.deltaTime; }

    // The whole text being typed.
    public string GetText()
    {
        UILabel label = GetComponent<UILabel>();
        return label != null ? label.text : string.Empty;
    }

    internal string Typed(string text)
    {
        return text == null ? null : text.Substring(0, Mathf.Min(text.Length, (int)typed));
    }
}
