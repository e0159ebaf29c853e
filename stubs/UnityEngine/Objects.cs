// Stand-in for the game engine's object model (not the real engine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and RectTransform, with the engine's lifetime, hierarchy,
// cloning and "destroyed object compares equal to null" semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DestroyPending;

        public virtual string name { get => m_Name; set => m_Name = value ?? ""; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : (other == null && IsNull(this));
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Destroys at the end of the current frame (as the engine does).</summary>
        public static void Destroy(Object obj) => Scene.ScheduleDestroy(obj);
        /// <summary>
        /// The body is empty in this stub, so marking an object does nothing; Unity keeps such an
        /// object alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Clone(original, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Instantiate((Object)original, position, rotation);

        internal virtual Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            copy.m_DestroyPending = false;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        /// <summary>True for objects standing in for the (absent) scene: engine components are added on request.</summary>
        internal bool m_SceneStandIn;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Scene.Register(this);
        }

        public Transform transform => m_Transform;
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            if (value && activeInHierarchy) Scene.AwakeHierarchy(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add " + type + " to " + name);
                return null;
            }
            if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type))
                EnsureRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.DoAwake();
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) Scene.s_Behaviours.Add(mb);
        }

        /// <summary>UI components live on a RectTransform: swap the plain Transform for one, keeping the hierarchy.</summary>
        internal RectTransform EnsureRectTransform()
        {
            if (m_Transform is RectTransform rt) return rt;
            Transform old = m_Transform;
            var n = new RectTransform();
            n.m_GameObject = this;
            n.m_LocalPosition = old.m_LocalPosition;
            n.m_LocalRotation = old.m_LocalRotation;
            n.m_LocalScale = old.m_LocalScale;
            n.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = n;
            n.m_Children.AddRange(old.m_Children);
            foreach (Transform child in n.m_Children) child.m_Parent = n;
            old.m_Children.Clear();
            old.m_Parent = null;
            old.m_Destroyed = true;
            m_Components[m_Components.IndexOf(old)] = n;
            m_Transform = n;
            return n;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            // On an object standing in for the scene, a missing component is made and returned
            // instead of null, unlike Unity, where GetComponent never adds a component and gives
            // null when none matches.
            if (m_SceneStandIn && !m_Destroyed) return Scene.AddSceneComponent(this, type);
            return null;
        }

        /// <summary>GetComponent without adding a scene stand-in's component.</summary>
        internal T GetComponentNoStandIn<T>() where T : Component
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t) return t;
            return null;
        }

        /// <summary>
        /// Finds an active object by name or path ("A/B"). The scene is not shipped: when no object of that
        /// name or path exists at all, the stand-in creates it (and its path), as the scene would have held it.
        /// An existing but inactive object is not returned, as in the engine.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            GameObject found = Scene.FindPath(name, true);
            if (found != null) return found;
            if (Scene.FindPath(name, false) != null) return null;
            return Scene.CreateSceneObject(name);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.m_Transform;

        public override string name
        {
            get => m_GameObject != null ? m_GameObject.name : base.name;
            set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
        }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        /// <summary>
        /// Setting this only stores the flag; Unity also sends OnEnable or OnDisable to a
        /// MonoBehaviour when the value changes.
        /// </summary>
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_Started;
        [NonSerialized] Action m_Update;
        [NonSerialized] bool m_UpdateLooked;

        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Finds a parameterless message method (private or public, declared on the script or its bases).</summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            lock (s_Messages)
            {
                if (s_Messages.TryGetValue((type, name), out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                    if (found != null) break;
                }
                s_Messages[(type, name)] = found;
                return found;
            }
        }

        internal void DoAwake()
        {
            if (m_Awoken) return;
            m_Awoken = true;
            MethodInfo m = FindMessage(GetType(), "Awake");
            if (m != null) Scene.Call(this, "Awake", () => m.Invoke(this, null));
        }

        internal void DoStart()
        {
            m_Started = true;
            MethodInfo m = FindMessage(GetType(), "Start");
            if (m == null) return;
            Scene.Call(this, "Start", () =>
            {
                object r = m.Invoke(this, null);
                if (r is IEnumerator e) StartCoroutine(e);
            });
        }

        internal void DoUpdate()
        {
            if (!m_UpdateLooked)
            {
                m_UpdateLooked = true;
                MethodInfo m = FindMessage(GetType(), "Update");
                if (m != null && m.ReturnType == typeof(void)) m_Update = (Action)Delegate.CreateDelegate(typeof(Action), this, m);
            }
            if (m_Update != null) Scene.Call(this, "Update", m_Update);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The owner's active state is not checked here, so a routine starts even on an
            // inactive object, unlike Unity, which logs an error and does not start a coroutine
            // there.
            if (routine == null) return null;
            var c = new Coroutine(this, routine);
            Scene.s_Coroutines.Add(c);
            c.m_LastFrame = Time.frameCount;
            c.Step();
            return c;
        }
    }

    /// <summary>A running coroutine: a stack of iterators (a yielded IEnumerator runs nested) and what it waits for.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        internal bool m_Done;
        internal int m_LastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        bool Ready()
        {
            switch (m_Wait)
            {
                case null: return true;
                case WWW w: return w.isDone;
                case Coroutine c: return c.m_Done;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!m_Done)
            {
                if (!Ready()) return;
                m_Wait = null;
                IEnumerator top = m_Stack.Peek();
                bool moved = false;
                Scene.Call(m_Owner, "coroutine", () => moved = top.MoveNext());
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { m_Done = true; return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested) { m_Stack.Push(nested); continue; }
                m_Wait = cur;
                return;
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (Transform t = p; t != null; t = t.m_Parent)
                if (t == this) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool wasActive = m_GameObject.activeInHierarchy;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (!wasActive && m_GameObject.activeInHierarchy) Scene.AwakeHierarchy(m_GameObject);
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        /// <summary>Rotates by Euler angles about the local axes.</summary>
        public void Rotate(Vector3 eulers) => m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);

        /// <summary>Finds a child by name, or a descendant by path ("a/b"), active or not.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_Children)
                    if (!c.m_Destroyed && c.m_GameObject.name == part) { next = c; break; }
                if (next == null && t.m_GameObject.m_SceneStandIn)
                {
                    // A child of an object standing in for the scene: the scene would have held it.
                    var g = new GameObject(part);
                    g.m_SceneStandIn = true;
                    g.m_Transform.SetParent(t, false);
                    next = g.m_Transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => new List<Transform>(m_Children).GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// Only Horizontal is defined in this stub; Unity's RectTransform.Axis also has Vertical.
        /// </summary>
        public enum Axis { Horizontal }

        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }

        /// <summary>Nothing is laid out or drawn, so the size is not kept.</summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size) { }
    }
}
