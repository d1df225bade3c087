// Stand-in for the game engine's player loop: lifecycle calls, frames, coroutines, Invoke,
// trigger contacts, destroys and scene loads. The host and tests run frames with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float timer; }

        internal static readonly List<GameObject> roots = new List<GameObject>(), created = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Graphic> fading = new List<Graphic>();
        internal static string sceneToLoad;
        internal static bool building;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const float Epsilon = 1e-4f;

        static int frameCount;
        public static bool quit { get; internal set; }

        // Every object of the loaded scenes, in scene order.
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        public static GameObject Find(string name, bool includeInactive) =>
            Objects().FirstOrDefault(o => o.name == name && (includeInactive || o.activeInHierarchy));

        // As a scene asset would be deserialized: public strings "", null public lists, arrays and
        // serializable objects (such as UnityEvent) empty.
        internal static T Serialized<T>(T component)
        {
            foreach (var f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(component) != null || f.IsInitOnly) continue;
                if (f.FieldType == typeof(string)) f.SetValue(component, "");
                else if (f.FieldType.IsArray) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(component, Activator.CreateInstance(f.FieldType));
            }
            return component;
        }

        internal static void Refresh(GameObject go)
        {
            if (!building) foreach (var o in Tree(go).ToList()) Wake(o);
        }

        // Awake once when first active, OnEnable/OnDisable on every activation change.
        internal static void Wake(GameObject go)
        {
            if (building) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (go.activeInHierarchy && !b.destroyed && !b.live)
                {
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                    if (!go.activeInHierarchy || b.live) continue;
                    b.live = true;
                    Call(b, "OnEnable");
                }
                else if ((!go.activeInHierarchy || b.destroyed) && b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                    StopCoroutines(b);
                }
            }
        }

        static void StopCoroutines(MonoBehaviour b) => coroutines.ForEach(c => { if (c.owner == b) c.done = true; });

        // Calls a script's method by name, as the engine does; an exception is logged, not thrown.
        internal static void Call(object target, string name, object arg = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = target.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine, frame = frameCount };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Debug.LogError(e); return; }
            c.wait = c.routine.Current;
            if (c.wait is WaitForSeconds w) c.timer = w.seconds;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();

        public static void Run(float seconds, float step = 1 / 30f)
        {
            for (float t = 0; t < seconds - Epsilon; t += step) Step(step);
        }

        // One frame: Start, Update, coroutines and Invoke, fades, triggers, LateUpdate, then
        // destroys and scene loads.
        public static void Step(float step = 1 / 30f)
        {
            frameCount++;
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            // No FixedUpdate is ever called, unlike Unity, which runs it on a fixed timestep.
            foreach (var b in Live())
                if (b.live && b.started) Call(b, "Update");

            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.frame == frameCount) continue;
                if (c.wait is WaitForSeconds && (c.timer -= Time.deltaTime) > Epsilon) continue;
                if (c.wait is WWW www) www.Wait();
                c.frame = frameCount;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var i in invokes.ToList())
            {
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if ((i.timer -= Time.deltaTime) > Epsilon) continue;
                invokes.Remove(i);
                Call(i.target, i.method);
            }
            foreach (var g in fading.ToList())
                if (g.Fade()) fading.Remove(g);
            Triggers();
            foreach (var b in Live())
                if (b.live && b.started) Call(b, "LateUpdate");
            EndOfFrame();
        }

        // A pair of active colliders within the sum of their radii, after being apart, get
        // OnTriggerEnter2D on both objects.
        static void Triggers()
        {
            // Only OnTriggerEnter2D is sent, never OnTriggerStay2D or OnTriggerExit2D, and no
            // Rigidbody2D is needed, unlike Unity, which sends all three and needs a Rigidbody2D
            // on at least one collider of a pair.
            var colliders = Objects().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (new Vector2(d.x, d.y).magnitude > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            touching = now;
        }

        static void EndOfFrame()
        {
            DestroyQueued();
            var async = SceneManager.pending;
            // With allowSceneActivation left true, an async load takes effect at the end of the
            // frame it was started in, unlike Unity, which loads it over later frames.
            if (async != null && async.allowSceneActivation) sceneToLoad = async.sceneName;
            if (sceneToLoad != null) Load();
        }

        static void DestroyQueued()
        {
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
        }

        /// <summary>
        /// Scripts get OnDisable when destroyed but never OnDestroy, unlike Unity, which sends
        /// OnDestroy to each destroyed script.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                c.destroyed = true;
                Wake(c.gameObject);
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)o;
            var tree = Tree(go).ToList();
            foreach (var x in tree)
            {
                x.destroyed = true;
                x.components.ForEach(k => k.destroyed = true);
            }
            foreach (var x in tree) Wake(x);
            if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
            roots.Remove(go);
        }

        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            SceneManager.pending = null;
            foreach (var root in roots.Where(r => !r.kept).ToList()) DestroyNow(root);
            building = true;
            created.Clear();
            try { SceneManager.builders[name](); }
            finally { building = false; }
            foreach (var go in created.ToList()) Wake(go);
            // What the load's Awake or OnEnable destroyed is gone before the scene's first frame.
            DestroyQueued();
            Debug.Log("scene: " + name);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Always reports a local network, unlike Unity, which reports the device's actual
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

        public static void Quit()
        {
            foreach (var b in Engine.Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList())
                Engine.Call(b, "OnApplicationQuit");
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static AsyncOperation pending;

        // The host registers a builder that creates a scene's objects.
        public static void Register(string name, Action build) => builders[name] = build;

        public static void LoadScene(string name) => Engine.sceneToLoad = name;

        public static AsyncOperation LoadSceneAsync(string name) => pending = new AsyncOperation { sceneName = name };
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
    }
}
