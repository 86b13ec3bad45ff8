// Stand-in for Unity's UI components that the scripts use: a Text with its colour, an InputField.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
