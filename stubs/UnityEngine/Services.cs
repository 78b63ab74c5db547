// Stand-in for Unity: the static services (Time, Input, Screen, Application, PlayerPrefs, Debug,
// GUI, Gizmos, Handheld). Input is fed by StandIn.Host; what would be shown or done is recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// There is no smoothing here: this is the last frame's deltaTime, where Unity averages it
        /// over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        // What the host set for the coming frame, and what was held in the last one.
        internal static Touch[] nextTouches = new Touch[0];
        internal static readonly HashSet<string> keys = new HashSet<string>(), buttons = new HashSet<string>();
        internal static readonly bool[] mouse = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 nextMousePosition;
        static HashSet<string> lastKeys = new HashSet<string>(), heldKeys = new HashSet<string>();
        static HashSet<string> lastButtons = new HashSet<string>(), heldButtons = new HashSet<string>();
        static bool[] lastMouse = new bool[3], heldMouse = new bool[3];

        internal static void NextFrame()
        {
            touches = nextTouches;
            nextTouches = new Touch[0];
            mousePosition = nextMousePosition;
            lastKeys = heldKeys; heldKeys = new HashSet<string>(keys);
            lastButtons = heldButtons; heldButtons = new HashSet<string>(buttons);
            lastMouse = heldMouse; heldMouse = (bool[])mouse.Clone();
        }

        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition { get; private set; }

        static string Key(KeyCode key) => key.ToString().ToLowerInvariant();
        public static bool GetKey(string name) => heldKeys.Contains(name.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => GetKey(Key(key));
        public static bool GetKeyDown(string name) => GetKey(name) && !lastKeys.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Key(key));
        public static bool GetKeyUp(string name) => !GetKey(name) && lastKeys.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Key(key));
        public static bool GetButton(string name) => heldButtons.Contains(name);
        public static bool GetButtonDown(string name) => heldButtons.Contains(name) && !lastButtons.Contains(name);
        public static bool GetMouseButton(int button) => heldMouse[button];
        public static bool GetMouseButtonDown(int button) => heldMouse[button] && !lastMouse[button];
        public static bool GetMouseButtonUp(int button) => !heldMouse[button] && lastMouse[button];
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
    }

    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        internal static bool quit;
        internal static readonly List<string> urls = new List<string>();

        public static void LoadLevel(string name)
        {
            Debug.Log("LoadLevel " + name);
            Engine.pendingLevel = name;
        }
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.buildOrder.Count) LoadLevel(Engine.buildOrder[index]);
            else Debug.LogError("LoadLevel: no scene at index " + index);
        }
        public static void Quit()
        {
            quit = true;
            Debug.Log("Application.Quit");
        }
        public static void OpenURL(string url)
        {
            urls.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    // A key-value store kept in a file: the path is UNITY_PLAYERPREFS when set, else playerprefs.txt
    // in the working folder. A new path in the variable opens that file's store.
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, int> values;

        static string Path => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt";
        internal static Dictionary<string, int> Values
        {
            get
            {
                if (values == null || loadedFrom != Path)
                {
                    loadedFrom = Path;
                    values = new Dictionary<string, int>();
                    if (File.Exists(loadedFrom))
                        foreach (var line in File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                            values[line[0]] = int.Parse(line[1]);
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        internal static readonly List<string> log = new List<string>();
        public static void Log(object message)
        {
            string line = message?.ToString() ?? "Null";
            log.Add(line);
            Console.WriteLine(line);
        }
        public static void LogError(object message) => Log("Error: " + message);
        public static void LogException(Exception exception) => Log("Exception: " + exception);
        /// <summary>
        /// This draws nothing, unlike Unity, which draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Handheld
    {
        internal static int vibrations;
        public static void Vibrate() => vibrations++;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// This draws nothing, unlike Unity, which draws the sphere's outline among the editor's
        /// gizmos.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class GUI
    {
        /// <summary>
        /// This draws nothing, unlike Unity, which draws a box with the text on screen during
        /// OnGUI.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) { }
    }
}
