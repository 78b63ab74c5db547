// Stand-in for Unity: the host side, what the engine does around the scripts. Register a builder for
// each scene (their order is the build order), load the first scene, feed the input for the next
// frame, step frames, set the screen and platform, and read what was logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StandIn
{
    public static class Host
    {
        public static void Scene(string name, Action build)
        {
            Engine.scenes[name] = build;
            if (!Engine.buildOrder.Contains(name)) Engine.buildOrder.Add(name);
        }

        // Loads a scene at once and runs its objects' Awake and Main.
        public static void Load(string name)
        {
            Engine.pendingLevel = name;
            Engine.LoadPending();
        }

        public static void Step(float dt) => Engine.Step(dt);
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Step(dt);
        }

        // Input for the next frame. Touches last one frame; keys, buttons, the mouse and axes stay until set again.
        public static void Touch(Vector2 position, TouchPhase phase, int fingerId = 0, Vector2 delta = default) =>
            Input.nextTouches = Input.nextTouches.Append(new UnityEngine.Touch { position = position, phase = phase, fingerId = fingerId, deltaPosition = delta }).ToArray();
        public static void Key(string name, bool held) { if (held) Input.keys.Add(name.ToLowerInvariant()); else Input.keys.Remove(name.ToLowerInvariant()); }
        public static void Button(string name, bool held) { if (held) Input.buttons.Add(name); else Input.buttons.Remove(name); }
        public static void Mouse(Vector3 position, bool held) { Input.nextMousePosition = position; Input.mouse[0] = held; }
        public static void Axis(string name, float value) => Input.axes[name] = value;

        // The centre of a GUI element's screen rectangle: where a finger or the mouse touches it.
        public static Vector2 Center(GUIElement e) { var r = e.ScreenRect(e.Inset); return new Vector2(r.x + r.width / 2, r.y + r.height / 2); }
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.Values;

        public static void ScreenSize(int width, int height) { UnityEngine.Screen.width = width; UnityEngine.Screen.height = height; }
        public static RuntimePlatform Platform { get => Application.platform; set => Application.platform = value; }

        public static IReadOnlyList<string> Log => Debug.log;
        public static bool QuitAsked => Application.quit;
        public static IReadOnlyList<string> OpenedUrls => Application.urls;
        public static IEnumerable<GameObject> Objects => Engine.objects.Where(g => g.activeInHierarchy);
    }
}
