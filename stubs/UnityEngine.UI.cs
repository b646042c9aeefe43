// Stand-in for Unity's UI package (namespace UnityEngine.UI) and TextMeshPro (namespace TMPro): not
// Unity, only the widget members that src/ uses. A widget holds its value; nothing is drawn.
namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    public class Button : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class InputField : Behaviour
    {
        public enum ContentType { Standard, IntegerNumber, Password }

        public string text = "";
        public ContentType contentType;
        public bool isFocused { get; private set; }

        public void Select()
        {
            isFocused = true;
        }

        public void ActivateInputField()
        {
            isFocused = true;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
