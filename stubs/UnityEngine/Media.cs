// Stands in for the Unity engine: what would be drawn or heard, kept as state for a host to print.
// Sprites, textures and clips are blank placeholders with only a name.
namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        readonly int width;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public void Apply() { } // nothing to upload: there is no graphics card
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    // Placed in viewport units (0..1) by its object's position, sized by its scale.
    public class GUITexture : Behaviour
    {
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
        }

        // Whether the screen point is inside, enabled or not.
        public bool HitTest(Vector3 screenPosition)
        {
            Rect r = GetScreenRect();
            return screenPosition.x >= r.x && screenPosition.x <= r.x + r.width && screenPosition.y >= r.y && screenPosition.y <= r.y + r.height;
        }
    }

    public static class GUI
    {
        public static Color color;
        public static void DrawTexture(Rect position, Texture image) => Engine.draws.Add((Engine.guiOwner, position, image, color));
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }

        // Plays only the clip the scene gave it.
        public bool Play(string animation) => clip != null && clip.name == animation && (isPlaying = true);
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5;
    }
}
