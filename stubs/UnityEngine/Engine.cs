// Engine stand-in: the frame loop, messages, coroutines, Invoke, Destroy and scene loading of the
// phone game's engine, and EngineHost, the few members the console host and the tests use to fill
// the build list, set the platform, press a key, run frames and start afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int sceneIndex = -1, pendingScene = -1, frameCount;
        internal static bool building;

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal float time;
            internal readonly float repeat;

            internal Invocation(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner; this.method = method; this.time = time; this.repeat = repeat;
            }
        }

        internal static object CallMessage(MonoBehaviour target, string name, object[] args)
        {
            int argc = args?.Length ?? 0;
            MethodInfo m = FindMethod(target.GetType(), name, argc) ?? (argc > 0 ? FindMethod(target.GetType(), name, 0) : null);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argc);
            return methods[(type, name, argc)] = found;
        }

        internal static IEnumerable<GameObject> Descendants(GameObject g, bool activeOnly = false)
        {
            yield return g;
            foreach (Transform child in g.transform.children.ToList())
                if (!activeOnly || child.gameObject.active)
                    foreach (GameObject d in Descendants(child.gameObject, activeOnly)) yield return d;
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || c.destroyed) return;
            bool first = !b.awoken;
            b.awoken = true;
            if (!(b is MonoBehaviour m)) return;
            if (first) m.Call("Awake");
            if (m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) m.Call("OnEnable");
        }

        internal static void Activate(GameObject g)
        {
            if (building) return;
            foreach (GameObject d in Descendants(g, true).ToList())
                foreach (Component c in d.components.ToList())
                    if (d.activeInHierarchy) Awaken(c);
        }

        internal static void Deactivate(GameObject g)
        {
            var affected = Descendants(g, true).ToList();
            foreach (GameObject d in affected)
                foreach (MonoBehaviour m in d.components.OfType<MonoBehaviour>().ToList())
                    if (m.awoken && m.enabled && !m.destroyed) m.Call("OnDisable");
            foreach (Coroutine co in coroutines) if (affected.Contains(co.owner.gameObject)) co.done = true;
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
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = top.Current is WaitForSeconds w ? (object)(Time.time + w.seconds) : top.Current ?? frameCount;
                return;
            }
        }

        static bool Ready(object wait) => wait switch
        {
            int frame => frameCount > frame,
            float until => Time.time >= until,
            AsyncOperation op => op.isDone,
            Coroutine other => other.done,
            _ => true,
        };

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) doomed.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Never sends OnDestroy, unlike Unity, which calls it on each destroyed behaviour that was
        /// awoken.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                foreach (GameObject d in Descendants(g).ToList())
                {
                    d.destroyed = true;
                    foreach (Component c in d.components) c.destroyed = true;
                    objects.Remove(d);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.isActiveAndEnabled && m.awoken) m.Call("OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void Unload()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear();
        }

        static void LoadNow(int index)
        {
            Unload();
            sceneIndex = index;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            Console.WriteLine("scene loaded: " + buildList[index].name);
            foreach (Behaviour b in behaviours.ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy) Awaken(b);
        }

        /// <summary>Runs one frame; true when a scene was loaded at its end.</summary>
        internal static bool Frame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // Only Start, Update and OnAnimatorMove are called here; Unity also calls FixedUpdate
            // and LateUpdate, which this loop never does.
            foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>().ToList())
                if (m.awoken && !m.started && m.isActiveAndEnabled)
                {
                    m.started = true;
                    if (m.Call("Start") is IEnumerator routine) StartCoroutine(m, routine);
                }
            foreach (Behaviour b in behaviours.ToList())
                if (b.isActiveAndEnabled && (!(b is MonoBehaviour m) || m.started)) b.EngineUpdate();
            foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>().ToList())
                if (m.started && m.isActiveAndEnabled && m.GetComponent<Animator>() != null) m.Call("OnAnimatorMove");
            foreach (Invocation inv in invokes.ToList())
                while (invokes.Contains(inv) && Time.time >= inv.time && !inv.owner.destroyed)
                {
                    if (inv.repeat < 0) invokes.Remove(inv); else inv.time += inv.repeat;
                    inv.owner.Call(inv.method);
                }
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && Ready(co.waitingOn)) Advance(co);
            coroutines.RemoveAll(co => co.done || co.owner.destroyed);
            foreach (AsyncOperation op in loads.ToList())
            {
                // Load progress grows by a fixed 0.3 per frame up to 0.9, not by real loading work
                // as in Unity.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { pendingScene = op.scene; loads.Remove(op); op.Finish(); }
            }
            Input.keysDown.Clear();
            foreach (var d in doomed.ToList())
                if (Time.time >= d.time) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadNow(index);
                return true;
            }
            return false;
        }

        internal static void Reset()
        {
            Unload();
            loads.Clear();
            sceneIndex = pendingScene = -1;
            Time.time = 0; Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Application.platform = RuntimePlatform.Android;
        }
    }

    /// <summary>What the console host and the tests use to play the engine's part.</summary>
    public static class EngineHost
    {
        public static void AddScene(string name, Action build) => Engine.buildList.Add((name, build));
        public static RuntimePlatform platform { set => Application.platform = value; }
        public static void PressKey(KeyCode key) => Input.keysDown.Add(key);
        public static bool Frame(float seconds = 0.02f) => Engine.Frame(seconds);
        public static IEnumerable<GameObject> Objects => Engine.objects;
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        /// <summary>Unloads the scene and clears the saved values, time and the stand-ins' state.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Advertisements.Advertisement.Reset();
            ChartboostSDK.Chartboost.Reset();
        }
    }
}
