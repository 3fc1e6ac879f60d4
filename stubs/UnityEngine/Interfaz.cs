// Stand-in for the Unity engine's UI, event-system, scene-management and post-processing namespaces,
// written from the game's calls. Nothing is drawn: they keep what the game sets on them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Three scripts import this namespace and call nothing in it.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : Object
    {
        public PostProcessingProfile(string pNombre) { name = pNombre; }
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}
