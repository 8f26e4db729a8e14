// Stand-in for the Unity engine's components and assets that the game's scripts use (Camera,
// renderers, 2D collider, sprites, textures, audio, Animator, ParticleSystem, GUI) and its
// inspector attributes. Nothing is drawn or heard: each keeps the state that the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>The first active camera.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        float halfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>An orthographic camera: z is the camera's z plus the given z.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public Material material { get; set; }
    }

    public class TrailRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        /// <summary>The sprite's size times the world scale, at the object's position.</summary>
        public Bounds bounds => Box(transform, sprite == null ? default : new Vector2(sprite.rect.width / sprite.pixelsPerUnit, sprite.rect.height / sprite.pixelsPerUnit));

        internal static Bounds Box(Transform t, Vector2 size)
        {
            Vector3 s = t.lossyScale;
            return new Bounds(t.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        public Bounds bounds => SpriteRenderer.Box(transform, size);
    }

    public class Texture : Object { }

    /// <summary>A blank placeholder: no pixels are kept.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit };
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>There is no sound device: a one-shot leaves the playing clip alone.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>The state last played.</summary>
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    /// <summary>No renderer: GUI keeps its colour and depth, and drawing shows nothing.</summary>
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        public static int depth { get; set; }

        public static void DrawTexture(Rect position, Texture image) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
