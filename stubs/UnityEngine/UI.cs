// Stand-in for the Unity engine's UI (UnityEngine.UI): the Image and Text widgets, and the
// RectTransform that gives a widget its size.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public Sprite sprite;

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
        }

        internal override string ScreenText
        {
            get { return sprite == null ? null : "image " + sprite.name + (fillAmount < 1 ? " " + Mathf.RoundToInt(fillAmount * 100) + "%" : ""); }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;

        internal override string ScreenText
        {
            get { return color == Color.white || string.IsNullOrEmpty(text) ? text : string.Format("{0} [{1:x2}{2:x2}{3:x2}]", text, (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255)); }
        }
    }
}
