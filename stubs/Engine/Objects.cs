// Stand-in for the game engine's object model: objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        // Destroyed at the end of the frame, as the engine does.
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        /// <summary>
        /// Marks the root of the object's tree as kept, so a child keeps its whole tree; the engine
        /// keeps only root objects and warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is Component c ? c.transform : ((GameObject)obj).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        // Clones the tree and its components; references inside the tree point at the clones.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Clone(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            // The clone is always active here, while the engine gives the clone the original's
            // active state.
            clone.active = true;
            clone.transform.localPosition = position;
            clone.transform.localEulerAngles = rotation.eulerAngles;
            Engine.roots.Add(clone);
            Engine.Refresh(clone);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            Transform st = source.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localEulerAngles = st.localEulerAngles;
            t.localScale = st.localScale;
            if (parent != null) { t.parent_ = parent; parent.children.Add(t); }
            foreach (var c in source.components)
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var child in st.children.ToList()) Clone(child.gameObject, t, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every instance field, private ones too, and stops before MonoBehaviour, so
            // enabled stays true; the engine copies only serialized fields and carries enabled
            // over.
            for (Type type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, MapValue(f.GetValue(from), map));
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(MapValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            if (root) Engine.roots.Add(this);
            if (Engine.building) Engine.created.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// An undefined tag simply gives false here, while the engine reports an error for a tag
        /// that is not defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach(Engine.Serialized((T)Activator.CreateInstance(typeof(T), true)));
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        // Calls the method on every component that has it, as the engine's SendMessage does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name) => Engine.Find(name, false);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.ForEach(c => { if (c.routine == routine) c.done = true; });
        public void StopAllCoroutines() => Engine.coroutines.ForEach(c => { if (c.owner == this) c.done = true; });
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, timer = time });
        public static void print(object message) => Debug.Log(message);
    }

    // 2D transform: world values go through the parents' positions, z rotations and scales.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => parent_; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            // Only the world position and rotation are kept; localScale is left as it was, while
            // the engine also keeps the world scale.
            Vector3 position = this.position, euler = eulerAngles;
            if (parent_ != null) parent_.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent_ = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            this.position = position;
            eulerAngles = euler;
            Engine.Refresh(gameObject);
        }

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.TransformPoint(localPosition);
            set => localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value);
        }

        public Vector3 eulerAngles
        {
            get => parent_ == null ? localEulerAngles : localEulerAngles + new Vector3(0, 0, parent_.eulerAngles.z);
            set => localEulerAngles = parent_ == null ? value : value - new Vector3(0, 0, parent_.eulerAngles.z);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            // p.z is not multiplied by localScale.z, unlike the engine.
            float a = localEulerAngles.z * Mathf.Deg2Rad, x = p.x * localScale.x, y = p.y * localScale.y;
            var local = new Vector3(x * MathF.Cos(a) - y * MathF.Sin(a), x * MathF.Sin(a) + y * MathF.Cos(a), p.z) + localPosition;
            return parent_ == null ? local : parent_.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 d = (parent_ == null ? p : parent_.InverseTransformPoint(p)) - localPosition;
            float a = -localEulerAngles.z * Mathf.Deg2Rad;
            float x = d.x * MathF.Cos(a) - d.y * MathF.Sin(a), y = d.x * MathF.Sin(a) + d.y * MathF.Cos(a);
            return new Vector3(localScale.x == 0 ? 0 : x / localScale.x, localScale.y == 0 ? 0 : y / localScale.y, d.z);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float timer;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
