// Stands in for the Unity engine: camera, sprites, sound, animation, particles and the immediate-mode
// GUI. Nothing is rendered or played; what the scripts set is kept, and what a frame's OnGUI draws
// is listed in Engine.Drawn.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public Color backgroundColor;

        public static Camera main =>
            Engine.objects.Where(o => o.activeSelf && !o.destroyed && o.tag == "MainCamera")
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        internal Vector2 halfSize => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);

        // Orthographic, looking down z: screen pixels (y up) to the world.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfSize.x, c.y + (p.y / Screen.height * 2 - 1) * halfSize.y, c.z + p.z);
        }
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class GUISkin : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal bool visible;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool mute;
        public void Play() { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Component
    {
        public void SetBool(string name, bool value) { }
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color color) => particleCount++;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color backgroundColor = Color.white, contentColor = Color.white;

        public static void Box(Rect position, string text) => Draw("Box", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text);
        public static void DrawTexture(Rect position, Texture image) => Draw("DrawTexture", position, image?.name);
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);

        // True when this frame's click lands in the rect; GUI y grows downward.
        public static bool Button(Rect position, string text)
        {
            Draw("Button", position, text);
            return Input.click && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        static void Draw(string kind, Rect position, string text) => Engine.Drawn.Add(kind + ": " + text);
    }
}
