// Stand-in for Unity's platform services: Application, Time, Input, Screen, PlayerPrefs (a file under the data
// folder), Resources (src/Resources as copied next to the build), Debug and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Platform services report a fixed Android phone, and the clock and input advance only when
    /// driven. Preferences and resources are read from plain files, and most calls that would reach
    /// the device only print a line.
    /// </summary>
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { Android = 11, IPhonePlayer = 8 }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class Application
    {
        static string dataFolder;
        /// <summary>The data folder (host option --data); made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                dataFolder ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".tattoo-game");
                Directory.CreateDirectory(dataFolder);
                return dataFolder;
            }
            // Settable in this stub, unlike Unity's read-only path; setting it drops the cached
            // PlayerPrefs so the next read loads that folder's file.
            set { dataFolder = value; PlayerPrefs.Reload(); }
        }
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>The device language (host option --lang).</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string version = "1.0";
        /// <summary>
        /// Always Android in this stub, whatever the host runs on, unlike Unity, which reports the
        /// actual platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isMobilePlatform => true;
        /// <summary>Reachable only when the GAME_SERVER setting points the game's hosts at a server stand-in.</summary>
        public static NetworkReachability internetReachability =>
            string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { Console.WriteLine("[Application] Quit"); Engine.QuitRequested = true; }
        /// <summary>Nothing is drawn, so the screenshot is a blank picture of a tenth of the screen's size.</summary>
        public static void CaptureScreenshot(string file)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, file), new Texture2D(Screen.width / 10, Screen.height / 10).EncodeToPNG());
            Console.WriteLine("[Screenshot] " + file);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// Read-only here and equal to the frame time, unlike Unity, where fixedDeltaTime is
        /// settable and independent of the frame rate.
        /// </summary>
        public static float fixedDeltaTime => Engine.FrameTime;
        /// <summary>
        /// The same clock as time here, unlike Unity, which counts from the latest scene load.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static int frameCount => Engine.FrameCount;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; unscaledTime += dt;
            deltaTime = dt * timeScale; time += deltaTime;
        }
        internal static void Reset() { timeScale = 1f; time = deltaTime = unscaledTime = unscaledDeltaTime = 0; }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>Input fed by the host: a key for one frame, the pointer pressed, moved and released at screen points.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), queuedKeys = new HashSet<KeyCode>();
        static bool held, down, up, queuedDown, queuedUp;
        static Vector3 position, queuedPosition, lastPosition;
        public static Vector3 mousePosition => position;
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        /// <summary>
        /// This is the same as GetKeyDown here, true only in the frame after PressKey, unlike
        /// Unity, where GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode k) => keysDown.Contains(k);
        public static bool GetMouseButtonDown(int b) => b == 0 && down;
        public static bool GetMouseButtonUp(int b) => b == 0 && up;
        public static bool GetMouseButton(int b) => b == 0 && held;
        public static int touchCount => held || up ? 1 : 0;
        public static Touch[] touches => touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) };
        /// <summary>
        /// The index is ignored in this stub, unlike Unity, which throws for an index past
        /// touchCount.
        /// </summary>
        public static Touch GetTouch(int i) => new Touch
        {
            position = position,
            deltaPosition = position - lastPosition,
            tapCount = 1,
            phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : position != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary,
        };
        public static bool multiTouchEnabled = false;

        public static void PressKey(KeyCode k) => queuedKeys.Add(k);
        public static void PointerDown(float x, float y) { queuedPosition = new Vector3(x, y); queuedDown = true; }
        public static void PointerMove(float x, float y) => queuedPosition = new Vector3(x, y);
        public static void PointerUp() => queuedUp = true;

        internal static void BeginFrame()
        {
            keysDown.Clear(); keysDown.UnionWith(queuedKeys); queuedKeys.Clear();
            lastPosition = position;
            position = queuedPosition;
            down = queuedDown && !held; queuedDown = false;
            if (down) { held = true; lastPosition = position; }
            up = queuedUp && held && !down; if (up) { held = false; queuedUp = false; }
        }
        internal static void EndFrame() { down = false; up = false; }
        internal static void Reset() { keysDown.Clear(); queuedKeys.Clear(); held = down = up = queuedDown = queuedUp = false; }
    }

    public static class Screen
    {
        public static int width = Setting("SCREEN_WIDTH", 1080);
        public static int height = Setting("SCREEN_HEIGHT", 1920);
        public static float dpi = Setting("SCREEN_DPI", 420);
        public static bool fullScreen = true;
        public static int sleepTimeout;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        static int Setting(string name, int fallback) => int.TryParse(Environment.GetEnvironmentVariable(name), out var v) ? v : fallback;
    }

    public static class SystemInfo
    {
        public static string deviceModel = "Stand-in Android phone";
        public static string deviceUniqueIdentifier = "stand-in-device";
        public static string operatingSystem = "Android OS (stand-in)";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
        public static void LogException(Exception e) => Console.WriteLine("[Exception] " + e);
    }

    /// <summary>Unity's PlayerPrefs, kept in the file "playerprefs.txt" of the data folder, one "type key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, (char type, string value)> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, (char, string)> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, (char, string)>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('=');
                        if (line.Length > 2 && eq > 2) prefs[Unescape(line.Substring(2, eq - 2))] = (line[0], Unescape(line.Substring(eq + 1)));
                    }
                return prefs;
            }
        }
        internal static void Reload() => prefs = null;
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("=", "\\e");
        static string Unescape(string s) => s.Replace("\\e", "=").Replace("\\n", "\n").Replace("\\\\", "\\");

        /// <summary>
        /// Every set rewrites the whole file at once in this stub, unlike Unity, which writes on
        /// Save or on quit.
        /// </summary>
        static void Set(string key, char type, string value) { Prefs[key] = (type, value); Save(); }
        static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.Item1 == type ? v.Item2 : null;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save() =>
            File.WriteAllLines(FilePath, Prefs.Select(p => $"{p.Value.Item1} {Escape(p.Key)}={Escape(p.Value.Item2)}"));
    }

    /// <summary>Reads src/Resources as copied next to the build: text files load as TextAsset, .png as Texture2D, prefabs from the host.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            var prefab = Engine.LoadPrefab(path);
            if (prefab != null) return prefab;
            string dir = Path.GetDirectoryName(Path.Combine(Application.ResourcesPath, path));
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir).OrderBy(f => f).FirstOrDefault(f => StripExtension(Path.GetFileName(f)) == Path.GetFileName(path));
            if (file == null) return null;
            if (file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
                var tex = new Texture2D(2, 2) { name = Path.GetFileName(path) };
                tex.LoadImage(File.ReadAllBytes(file));
                return tex;
            }
            return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        static string StripExtension(string fileName) => fileName.Contains('.') ? fileName.Substring(0, fileName.LastIndexOf('.')) : fileName;
        /// <summary>
        /// Does nothing here, unlike Unity, which frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object o) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(byte[] data) { this.data = data; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[Vibrate]");
    }
}
