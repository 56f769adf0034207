// Stand-in for the Unity engine's UI (UnityEngine.UI): the Image and Text widgets.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
    }
}
