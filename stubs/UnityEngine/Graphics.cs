// Stand-in for Unity's rendering, physics, audio and animation types. Textures hold real pixels (PNG through
// StbImageSharp/StbImageWriteSharp); nothing is drawn or heard: sounds and animations print one line.
// The camera maps a screen point to the same world point; a collider covers `size` screen pixels around its
// transform's position, and a ray hits the nearest active one ahead of its start (larger z) under the point,
// the topmost when level; a camera ray starts in front of everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Textures, materials, renderers, the camera and raycasts keep only the state that scripts
    /// read back, and anything Unity would draw, animate or play is stored or printed instead.
    /// Texture2D round-trips its pixels through PNG bytes. Physics.Raycast finds hits from the
    /// screen rectangles of colliders rather than from their geometry.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
        public TextureWrapMode wrapMode;
        public FilterMode filterMode;
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        /// <summary>
        /// The format and mipmap arguments are ignored in this stub, so every texture holds 32-bit
        /// RGBA pixels, unlike Unity, where the format decides what is stored.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            pixels = new Color32[width * height];
        }
        internal Texture2D Copy() { var t = (Texture2D)CloneShallow(); t.pixels = (Color32[])pixels.Clone(); t.name = name; return t; }

        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color c) => pixels[Index(x, y)] = c;
        int Index(int x, int y)
        {
            x = wrapMode == TextureWrapMode.Clamp ? Math.Clamp(x, 0, width - 1) : ((x % width) + width) % width;
            y = wrapMode == TextureWrapMode.Clamp ? Math.Clamp(y, 0, height - 1) : ((y % height) + height) % height;
            return y * width + x;
        }
        public Color[] GetPixels() => pixels.Select(p => (Color)p).ToArray();
        public void SetPixels(Color[] colors) => pixels = colors.Select(c => (Color32)c).ToArray();
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
        public void SetPixels32(Color32[] colors) => pixels = (Color32[])colors.Clone();
        /// <summary>
        /// Apply does nothing in this stub, unlike Unity, which uploads pixel changes to the GPU;
        /// reads here see SetPixel results at once.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color32[w * h]; return true; }

        /// <summary>Rows are kept bottom-up as in Unity; PNG rows are top-down.</summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = img.Width; height = img.Height;
                pixels = new Color32[width * height];
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        int i = ((height - 1 - y) * width + x) * 4;
                        pixels[y * width + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
                    }
                return true;
            }
            catch (Exception) { return false; }
        }

        public byte[] EncodeToPNG()
        {
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var p = pixels[y * width + x];
                    int i = ((height - 1 - y) * width + x) * 4;
                    data[i] = p.r; data[i + 1] = p.g; data[i + 2] = p.b; data[i + 3] = p.a;
                }
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, which returns null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Shader shader;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Only colour, shader and main texture are copied here, unlike Unity, which copies every
        /// property; scales, offsets, floats and other textures start empty.
        /// </summary>
        public Material(Material source) { color = source.color; shader = source.shader; mainTexture = source.mainTexture; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public Vector2 mainTextureOffset { get => offsets.TryGetValue("_MainTex", out var o) ? o : Vector2.zero; set => offsets["_MainTex"] = value; }
        public Texture GetTexture(string prop) => textures.TryGetValue(prop, out var t) ? t : null;
        public void SetTexture(string prop, Texture t) => textures[prop] = t;
        public Vector2 GetTextureScale(string prop) => scales.TryGetValue(prop, out var s) ? s : Vector2.one;
        public void SetTextureScale(string prop, Vector2 s) => scales[prop] = s;
        public void SetTextureOffset(string prop, Vector2 o) => offsets[prop] = o;
        public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; }
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float GetFloat(string prop) => floats.TryGetValue(prop, out var f) ? f : 0f;
        public void SetFloat(string prop, float f) => floats[prop] = f;
        public Vector2 GetTextureOffset(string prop) => offsets.TryGetValue(prop, out var o) ? o : Vector2.zero;
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        /// <summary>
        /// Here material and sharedMaterial are one object, so edits through either show in both,
        /// unlike Unity, whose material getter gives the renderer its own copy of the shared
        /// material.
        /// </summary>
        public Material material { get => mat ??= new Material(); set => mat = value; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshFilter : Component { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public Vector2 textureCoord { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public bool orthographic = true;
        public Color backgroundColor;
        public static Camera main => Engine.LiveObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, float.NegativeInfinity), Vector3.forward);
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>Screen pixels the collider covers, centred on its transform's position.</summary>
        public Vector2 size = new Vector2(100, 100);
        public Rect ScreenRect => new Rect(transform.position.x - size.x / 2, transform.position.y - size.y / 2, size.x, size.y);
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }
    public class SphereCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class Rigidbody2D : Component { public bool isKinematic; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(new Ray(origin, direction), out hit, maxDistance);
        /// <summary>
        /// Direction and maxDistance are ignored in this stub and only the origin decides the hit,
        /// unlike Unity, which tests along the ray up to that distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            var under = Engine.LiveComponents().OfType<Collider>()
                .Where(c => c.enabled && c.gameObject.activeInHierarchy && c.ScreenRect.Contains(ray.origin) && c.transform.position.z > ray.origin.z)
                .OrderByDescending(c => c.transform.position.z).LastOrDefault();
            hit = default;
            if (under == null) return false;
            var r = under.ScreenRect;
            hit = new RaycastHit
            {
                collider = under,
                point = new Vector3(ray.origin.x, ray.origin.y, under.transform.position.z),
                textureCoord = new Vector2((ray.origin.x - r.x) / r.width, (ray.origin.y - r.y) / r.height),
                distance = Math.Abs(under.transform.position.z - ray.origin.z),
            };
            return true;
        }
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop, playOnAwake;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>A source muted or at volume 0 plays nothing on the phone.</summary>
        string Muted => mute || volume <= 0f ? " (muted)" : "";
        public void Play() { isPlaying = true; Console.WriteLine($"[Sound] play {clip?.name ?? name}{Muted}"); }
        public void Stop() { if (isPlaying) Console.WriteLine($"[Sound] stop {clip?.name ?? name}"); isPlaying = false; }
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => Console.WriteLine($"[Sound] one shot {c?.name}{Muted}");
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the parameters it is given; nothing moves.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public void SetTrigger(string n) => parameters[n] = true;
        public void ResetTrigger(string n) => parameters.Remove(n);
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && v is bool b && b;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) && v is int i ? i : 0;
        public void Play(string state) => Console.WriteLine($"[Animator] {name} plays {state}");
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically = true;
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string clip) { isPlaying = true; return true; }
        public void Stop() => isPlaying = false;
    }

    public class Font : Object { }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
    }
    public class GUIStyleState { public Color textColor; }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    /// <summary>Immediate-mode GUI: OnGUI is a debug overlay that is not drawn here, so nothing calls it.</summary>
    public static class GUI
    {
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static bool Button(Rect r, string text) => false;
    }
}
