// A stand-in for the Unity engine's UI components, which can't run here: only the members that the
// game's scripts call.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount { get; set; }
    }

    public class Button : MonoBehaviour { }
}
