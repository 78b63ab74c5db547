// Stand-in for Unity: the engine's own loop (lifecycle, coroutines, Invoke, messages, Instantiate,
// Destroy, scene loads, physics steps), driven one frame at a time by StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> buildOrder = new List<string>();
        internal static string pendingLevel;
        static bool building;
        static float fixedClock;
        static GameObject mouseTarget;

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // ---- reflection calls ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
            return methodCache[(t, name)] = list.ToArray();
        }

        // Calls a method by name as a message: no argument, or one the parameter accepts as it is.
        static bool Call(MonoBehaviour b, string name, object value)
        {
            foreach (var m in Methods(b.GetType(), name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 1 && !(value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) continue;
                try
                {
                    var r = m.Invoke(b, ps.Length == 0 ? null : new[] { value });
                    if (r is IEnumerator e) StartCoroutine(b, e);
                }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
                return true;
            }
            return false;
        }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options, bool upwards)
        {
            bool received = false;
            for (var t = go.transform; t != null; t = upwards ? t.parent : null)
                if (t.gameObject.activeInHierarchy)
                    foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        received |= Call(b, name, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- lifecycle ----
        internal static void Wake(Component c)
        {
            if (building || !(c is MonoBehaviour b) || b.awoken || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake", null);
            Call(b, "Main", null);
        }

        internal static void ActivationChanged(GameObject go, bool was, bool recurse = true)
        {
            if (go.activeInHierarchy && !was)
                foreach (var c in go.GetComponentsInChildren(typeof(MonoBehaviour))) Wake(c);
            if (was && !go.activeInHierarchy)
                coroutines.RemoveAll(co => !co.owner.gameObject.activeInHierarchy);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.waitingFor = null;
            co.resumeAt = float.NegativeInfinity;
            try
            {
                while (co.stack.Count > 0)
                {
                    var top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    switch (top.Current)
                    {
                        case IEnumerator nested: co.stack.Push(nested); continue;
                        case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; co.resumeFrame = Time.frameCount + 1; return;
                        case Coroutine other when !other.done: co.waitingFor = other; return;
                        case Coroutine _: continue;
                        // Any other yielded value, such as WaitForFixedUpdate or
                        // WaitForEndOfFrame, just waits for the next frame's coroutine pass after
                        // Update here, unlike Unity, which resumes those after a fixed step or at
                        // the end of the frame.
                        default: co.resumeFrame = Time.frameCount + 1; return;
                    }
                }
            }
            catch (Exception ex) { Debug.LogException(ex); co.stack.Clear(); }
            co.done = true;
            coroutines.Remove(co);
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done || !coroutines.Contains(co)) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeAt && (co.waitingFor == null || co.waitingFor.done)) Advance(co);
            }
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (!inv.owner) { invokes.Remove(inv); continue; }
                if (Time.time < inv.at || !inv.owner.gameObject.activeInHierarchy) continue;
                if (inv.repeat >= 0) inv.at += Math.Max(inv.repeat, 0.0001f); else invokes.Remove(inv);
                Call(inv.owner, inv.method, null);
            }
        }

        static void Each(string method, Func<MonoBehaviour, bool> when = null)
        {
            foreach (var b in Live())
                if (b && b.isEnabled && b.gameObject.activeInHierarchy && (when == null || when(b))) Call(b, method, null);
        }

        // One frame, in Unity's order: input, Start, fixed steps, Update, Invoke and coroutines,
        // LateUpdate, OnGUI, then the frame's destroys and the level load it asked for.
        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            MouseEvents();
            Each("Start", b => !b.started && (b.started = true));
            if (Time.timeScale > 0)
                for (fixedClock += Time.deltaTime; fixedClock >= Time.fixedDeltaTime; fixedClock -= Time.fixedDeltaTime)
                {
                    Each("FixedUpdate", b => b.started);
                    Physics.Step(Time.fixedDeltaTime);
                }
            Each("Update", b => b.started);
            RunInvokes();
            RunCoroutines();
            Each("LateUpdate", b => b.started);
            Each("OnGUI", b => b.started);
            DestroyDue();
            if (pendingLevel != null) LoadPending();
        }

        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Only GUIElements are hit-tested, and the last matching object in the list wins;
                // Unity also sends OnMouseDown and OnMouseUp to objects whose colliders are under
                // the cursor.
                mouseTarget = objects.LastOrDefault(g => g.activeInHierarchy && g.components.OfType<GUIElement>().Any(e => e.enabled && e.HitTest(Input.mousePosition)));
                if (mouseTarget) mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }
            if (Input.GetMouseButtonUp(0) && mouseTarget)
            {
                mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                mouseTarget = null;
            }
        }

        // ---- destroy, clone ----
        internal static void ScheduleDestroy(Object obj, float at) => doomed.Add(new KeyValuePair<Object, float>(obj, at));

        static void DestroyDue()
        {
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.Key is GameObject g) DestroyNow(g);
                else if (d.Key is Component c && c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
        }

        /// <summary>
        /// Destroys at once without sending OnDisable or OnDestroy, unlike Unity, which calls them
        /// on the destroyed scripts.
        /// </summary>
        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            g.transform.parentT?.children.Remove(g.transform);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
            coroutines.RemoveAll(co => co.owner.gameObject == g);
            invokes.RemoveAll(i => i.owner.gameObject == g);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var root = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(root, null, map);
            copy.name = root.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            else copy.transform.position = root.transform.position;
            copy.transform.rotation = rotation ?? root.transform.rotation;
            foreach (var c in map.Values.OfType<MonoBehaviour>()) Repoint(c, map);
            if (copy.activeInHierarchy) foreach (var c in copy.GetComponentsInChildren(typeof(MonoBehaviour))) Wake(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name, true) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
            map[g] = copy;
            foreach (var c in g.components)
            {
                var cc = (Component)c.CloneShallow();
                cc.gameObject = copy;
                cc.Cloned();
                copy.components.Add(cc);
                map[c] = cc;
            }
            var t = copy.transform;
            t.parentT = parent;
            parent?.children.Add(t);
            foreach (var child in g.transform.children) CloneTree(child.gameObject, t, map);
            return copy;
        }

        // Gives a cloned script its own arrays, and points its references into the cloned hierarchy where
        // they pointed into the original.
        static void Repoint(MonoBehaviour c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Array arr)
                    {
                        var a = (Array)arr.Clone();
                        for (int i = 0; a is Object[] objs && i < a.Length; i++) if (objs[i] != null && map.TryGetValue(objs[i], out var m)) objs[i] = m;
                        f.SetValue(c, a);
                    }
                }
        }

        // ---- scenes ----
        internal static void LoadPending()
        {
            string name = pendingLevel;
            pendingLevel = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.Log("LoadLevel: scene \"" + name + "\" is not built");
                return;
            }
            // Every object is dropped on a load, with no OnDestroy, unlike Unity, which keeps
            // objects marked with DontDestroyOnLoad and calls OnDestroy on the rest.
            foreach (var g in objects.ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); Physics.Clear();
            mouseTarget = null;
            Application.loadedLevelName = name;
            Application.loadedLevel = buildOrder.IndexOf(name);
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in objects.ToList())
                foreach (var c in g.components.ToList()) Wake(c);
        }
    }
}
