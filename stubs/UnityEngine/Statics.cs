// Stand-in for UnityEngine's static services (Time, Input fed by Host, Debug, PlayerPrefs, Application, Screen, Resources, JsonUtility, SystemInfo) and attributes, written for this project.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double now, levelStart, unscaled;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)now;
        public static double timeAsDouble => now;
        public static float unscaledTime => (float)unscaled;
        public static double unscaledTimeAsDouble => unscaled;
        public static float timeSinceLevelLoad => (float)(now - levelStart);
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static double realtimeSinceStartupAsDouble => clock.Elapsed.TotalSeconds;
        public static int frameCount => EngineLoop.FrameCount;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; unscaled += dt;
            deltaTime = dt * timeScale; now += deltaTime;
        }
        internal static void LevelLoaded() => levelStart = now;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Delete = 127, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightAlt = 307, LeftAlt = 308, AltGr = 313,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    // Keys come from Host's `key` command: down on the next frame, up on the one after.
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static readonly Queue<KeyCode> queued = new Queue<KeyCode>();
        public static void PressKey(KeyCode k) { lock (queued) queued.Enqueue(k); }
        internal static void BeginFrame()
        {
            up.Clear();
            foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
            down.Clear();
            lock (queued) while (queued.Count > 0) { KeyCode k = queued.Dequeue(); down.Add(k); held.Add(k); }
        }
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetMouseButtonDown(int b) => down.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => up.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButton(int b) => held.Contains(KeyCode.Mouse0 + b);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static Touch GetTouch(int i) => throw new ArgumentException("Index out of bounds.");
        /// <summary>
        /// GetAxis gives 0 for every name in this stub, and touchCount is always 0. Unity reads the
        /// axis and throws an ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) => 0;
        public static bool multiTouchEnabled { get; set; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static event Action<string, LogType> Logged;
        static void Write(LogType t, object m)
        {
            string s = m?.ToString() ?? "Null";
            Console.WriteLine(t == LogType.Log ? s : t + ": " + s);
            Logged?.Invoke(s, t);
        }
        public static void Log(object m) => Write(LogType.Log, m);
        public static void Log(object m, Object context) => Write(LogType.Log, m);
        public static void LogFormat(string f, params object[] a) => Write(LogType.Log, string.Format(f, a));
        public static void LogWarning(object m) => Write(LogType.Warning, m);
        public static void LogWarning(object m, Object context) => Write(LogType.Warning, m);
        public static void LogError(object m) => Write(LogType.Error, m);
        public static void LogError(object m, Object context) => Write(LogType.Error, m);
        public static void LogErrorFormat(string f, params object[] a) => Write(LogType.Error, string.Format(f, a));
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void Break() { }
    }

    // Kept in memory and in a file (PlayerPrefs.FilePath, by default under the user's home).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        public static string FilePath = Environment.GetEnvironmentVariable("CASINO_PREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".casino-prefs");
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                    }
                return values;
            }
        }
        public static void Reload() => values = null;
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        /// <summary>
        /// In this stub every set, and every delete below, rewrites the whole file at once. Unity
        /// keeps changes in memory until Save or a normal quit.
        /// </summary>
        static void Set(string k, string v) { Values[k] = v; Save(); }
        public static void SetString(string k, string v) => Set(k, v ?? "");
        public static void SetInt(string k, int v) => Set(k, v.ToString());
        public static void SetFloat(string k, float v) => Set(k, v.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static string GetString(string k, string d = "") => Values.TryGetValue(k, out string v) ? v : d;
        public static int GetInt(string k, int d = 0) => Values.TryGetValue(k, out string v) && int.TryParse(v, out int i) ? i : d;
        public static float GetFloat(string k, float d = 0) => Values.TryGetValue(k, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : d;
        public static bool HasKey(string k) => Values.ContainsKey(k);
        public static void DeleteKey(string k) { Values.Remove(k); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string version => "1.0";
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// persistentDataPath is the system temp folder in this stub, which every program shares.
        /// In Unity it is a folder of this application.
        /// </summary>
        public static string persistentDataPath => Path.GetTempPath();
        public static string dataPath => AppContext.BaseDirectory;
        public static bool isPlaying => true;
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Quit only logs and sets EngineLoop.QuitRequested in this stub, while in a Unity player
        /// it closes the application.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); EngineLoop.QuitRequested = true; }
        public static void CancelQuit() => EngineLoop.QuitRequested = false;
        /// <summary>
        /// OpenURL only logs the address here and does not open it, as Unity would.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public struct Resolution
    {
        public int width, height;
        public int refreshRate;
    }
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    // No asset files here: art (sprites, clips...) loads as a blank asset named after its path; prefabs and folders hold what Host puts there.
    public static class Resources
    {
        // The prefabs a Resources folder holds, as Host builds them.
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        public static void Add(string path, Object prefab) => prefabs[path] = prefab;
        public static Object Load(string path) => prefabs.TryGetValue(path, out Object o) ? o : null;
        /// <summary>
        /// In this stub an art type gives a new blank object named after the path even when nothing
        /// was added for it, whereas Unity returns null for a missing asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object =>
            typeof(GameObject).IsAssignableFrom(typeof(T)) || typeof(Component).IsAssignableFrom(typeof(T)) ? Load(path) as T : (T)Blank(typeof(T), path);
        static Object Blank(Type t, string path) { var o = (Object)Activator.CreateInstance(t, true); o.name = path; return o; }
        /// <summary>
        /// This overload and the untyped LoadAll overloads always give null or an empty array here,
        /// while Unity returns what the path holds.
        /// </summary>
        public static Object Load(string path, Type t) => null;
        // What a Resources folder holds: Host names the blank art in each folder the scripts load whole.
        static readonly Dictionary<string, string[]> folders = new Dictionary<string, string[]>();
        public static void AddFolder(string path, params string[] names) => folders[path] = names;
        public static T[] LoadAll<T>(string path) where T : Object =>
            folders.TryGetValue(path, out string[] names) ? names.Select(n => (T)Blank(typeof(T), n)).ToArray() : new T[0];
        public static Object[] LoadAll(string path) => new Object[0];
        public static Object[] LoadAll(string path, Type t) => new Object[0];
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
        /// <summary>
        /// System.Text.Json writes public properties as well as public fields and leaves out
        /// private [SerializeField] fields. Unity's JsonUtility writes public and [SerializeField]
        /// fields and no properties.
        /// </summary>
        public static string ToJson(object o) => System.Text.Json.JsonSerializer.Serialize(o, o.GetType(), options);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => "PC";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string item) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string old) { } }
}
