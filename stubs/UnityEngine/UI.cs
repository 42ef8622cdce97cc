// Stands in for the Unity engine's UI: the image and text components that src/ sets.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
    }
}
