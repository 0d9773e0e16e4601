// Stand-in for Unity's UI components that the scripts use. There is no screen: a Text prints its new text.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (value != shown && !Host.loading) Debug.Log(name + ": " + value);
                shown = value;
            }
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text;
    }

    public class Toggle : MonoBehaviour { }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }
}
