// Stand-in for the Unity engine, not the engine: Object, GameObject and the component classes,
// with just the members that src/, the other stand-ins and the example host call, and the
// object life (Awake, OnEnable, Destroy, Instantiate) that the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal readonly int id = ++s_nextId;
        internal bool destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>The object compares equal to null at once and leaves the screen; its fields stay readable.</summary>
        public static void Destroy(Object obj)
        {
            // Unity waits until the end of the frame to destroy an object and sends OnDisable and
            // OnDestroy first. This stub destroys it at once and sends neither message.
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree(true);
            else if (obj is Component c)
            {
                c.destroyed = true;
                if (c.gameObject != null) c.gameObject.components.Remove(c);
            }
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, because a component passed in fails this cast.
            // Unity instead clones the component's whole GameObject.
            GameObject go = (GameObject)original;
            return Instantiate(original, go.transform.position, go.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = source.CloneTree(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            GameObject.Activate(copy);
            return copy;
        }

        /// <summary>The active objects' components of that type, as Unity's FindObjectsOfType.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
    }

    public static class Resources
    {
        /// <summary>Every object of the screen, active or not.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.all)
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        /// <summary>True while a screen is being built: Awake waits until all of its objects exist.</summary>
        internal static bool loading;

        internal readonly List<Component> components = new List<Component>();
        readonly Transform m_transform;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            m_transform = new Transform();
            m_transform.gameObject = this;
            all.Add(this);
        }

        public Transform transform { get { return m_transform; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            // Turning an object off sends no OnDisable to its scripts here, unlike Unity.
            activeSelf = value;
            if (!was) Activate(this);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in all)
            {
                if (go.name != path[0] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                for (int i = 1; t != null && i < path.Length; i++)
                {
                    t = t.FindChild(path[i]);
                    if (t != null && !t.gameObject.activeInHierarchy) t = null;
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is MonoBehaviour mb) Wake(mb);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, false); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

        void SendMessage(string methodName, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Messages.Send(c, methodName, value, hasValue);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                // Every instance field of the script's own classes is copied as it stands, private
                // and non-serialized ones included, and references into the source tree still
                // point at the originals. Unity copies only serialized fields and remaps
                // references that fall inside the cloned hierarchy.
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(c));
                if (c is Behaviour b) ((Behaviour)clone).m_enabled = b.m_enabled;
                copy.Attach(clone);
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.CloneTree(copy.transform);
            return copy;
        }

        internal void DestroyTree(bool detach)
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            if (detach && transform.parent != null) transform.parent.children.Remove(transform);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree(false);
        }

        /// <summary>Awake (once) and OnEnable for every component under go that is now active.</summary>
        internal static void Activate(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray())
                Activate(child.gameObject);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (loading || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake", null, false);
            }
            if (mb.enabled && !mb.destroyed) Messages.Send(mb, "OnEnable", null, false);
        }

        /// <summary>Unloads every object of the screen.</summary>
        internal static void UnloadAll()
        {
            foreach (GameObject go in all.ToArray()) go.DestroyTree(false);
            all.Clear();
        }

        /// <summary>Runs Awake and OnEnable of a screen that has just been built.</summary>
        internal static void AwakeAll()
        {
            foreach (GameObject go in all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.awoken) Wake(mb);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                // Turning a script off sends no OnDisable in this stub, unlike Unity.
                bool wake = value && !m_enabled;
                m_enabled = value;
                if (wake && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Messages.Send(mb, "OnEnable", null, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            co.Advance();
            if (!co.done) PlayerLoop.coroutines.Add(co);
            return co;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invoke { owner = this, method = methodName, next = Time.clock + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            foreach (PlayerLoop.Invoke i in PlayerLoop.invokes)
                if (i.owner == this && i.method == methodName) i.cancelled = true;
            PlayerLoop.invokes.RemoveAll(i => i.cancelled);
        }
    }

    /// <summary>Finds the scripts' messages by name, public or not, and prints what they throw.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Lookup(Type type, string name, int arity)
        {
            if (cache.TryGetValue((type, name, arity), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == arity) { found = m; break; }
            cache[(type, name, arity)] = found;
            return found;
        }

        internal static bool Send(Component target, string name, object value, bool hasValue)
        {
            MethodInfo m = hasValue ? Lookup(target.GetType(), name, 1) : null;
            object[] args = m != null ? new[] { value } : null;
            if (m == null) m = Lookup(target.GetType(), name, 0);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }
    }
}
