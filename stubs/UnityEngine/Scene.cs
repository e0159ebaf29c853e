// Stand-in for the game engine's scene bookkeeping (not the real engine): the list of live objects,
// behaviours and coroutines, end-of-frame destruction, path lookup for GameObject.Find, the stand-ins
// for objects of the (unshipped) scene, and Instantiate's cloning of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Exception> s_Errors = new List<Exception>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();

        internal static void Register(GameObject go) => s_Objects.Add(go);

        /// <summary>Runs engine-called script code; an exception is reported and the frame goes on, as in the engine.</summary>
        internal static void Call(MonoBehaviour b, string what, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
                s_Errors.Add(e);
                Console.Error.WriteLine("exception in " + (b != null ? b.GetType().Name : "?") + "." + what + ": " + e);
            }
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && !mb.m_Awoken) mb.DoAwake();
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) AwakeHierarchy(child.m_GameObject);
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed || obj.m_DestroyPending) return;
            obj.m_DestroyPending = true;
            s_DestroyQueue.Add(obj);
        }

        /// <summary>Destroys what was queued before this call; what that queues waits for the next frame.</summary>
        internal static void ProcessDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0) return;
            Object[] due = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyNow(child.m_GameObject);
                    go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                    go.m_Transform.m_Parent = null;
                    foreach (Component c in go.m_Components) MarkDestroyed(c);
                    go.m_Destroyed = true;
                    s_Objects.Remove(go);
                    break;
                case Transform t:
                    Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
                    obj.m_DestroyPending = false;
                    break;
                case Component c:
                    c.m_GameObject?.m_Components.Remove(c);
                    MarkDestroyed(c);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        /// <summary>
        /// Only flags the component, drops a behaviour from the update list and ends its
        /// coroutines; no OnDisable or OnDestroy is called, unlike Unity, which calls OnDestroy on
        /// a destroyed behaviour that had been awoken.
        /// </summary>
        static void MarkDestroyed(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb)
            {
                s_Behaviours.Remove(mb);
                foreach (Coroutine co in s_Coroutines) if (co.m_Owner == mb) co.m_Done = true;
            }
        }

        internal static void Clear()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (go.m_Transform.m_Parent == null) DestroyNow(go);
            foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            s_Errors.Clear();
        }

        // ---- frame ----

        internal static void RunBehaviours()
        {
            MonoBehaviour[] all = s_Behaviours.ToArray();
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed && b.m_Awoken && !b.m_Started && b.enabled && b.m_GameObject.activeInHierarchy) b.DoStart();
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed && b.m_Started && b.enabled && b.m_GameObject.activeInHierarchy) b.DoUpdate();
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner == null || c.m_Owner.m_Destroyed || (c.m_Owner.m_GameObject != null && !c.m_Owner.m_GameObject.activeInHierarchy))
                {
                    c.m_Done = true;
                    continue;
                }
                if (c.m_LastFrame == Time.frameCount) continue;
                c.m_LastFrame = Time.frameCount;
                c.Step();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- lookup and scene stand-ins ----

        static string[] Split(string path, out bool rootOnly)
        {
            rootOnly = path.StartsWith("/");
            return path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        }

        internal static GameObject FindPath(string path, bool activeOnly)
        {
            string[] segs = Split(path, out bool rootOnly);
            if (segs.Length == 0) return null;
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Destroyed || go.name != segs[segs.Length - 1]) continue;
                if (activeOnly && !go.activeInHierarchy) continue;
                Transform t = go.m_Transform.m_Parent;
                bool ok = true;
                for (int i = segs.Length - 2; i >= 0 && ok; i--)
                {
                    if (t == null || t.m_GameObject.name != segs[i]) ok = false;
                    else t = t.m_Parent;
                }
                if (ok && rootOnly && t != null) ok = false;
                if (ok) return go;
            }
            return null;
        }

        internal static GameObject CreateSceneObject(string path)
        {
            string[] segs = Split(path, out _);
            Transform parent = null;
            for (int i = 0; i < segs.Length; i++)
            {
                Transform t;
                if (i == 0)
                {
                    GameObject g = FindPath(segs[0], true) ?? FindPath(segs[0], false);
                    t = g?.m_Transform;
                }
                else t = parent.Find(segs[i]);
                if (t == null)
                {
                    var g = new GameObject(segs[i]);
                    g.m_SceneStandIn = true;
                    if (parent != null) g.m_Transform.SetParent(parent, false);
                    t = g.m_Transform;
                }
                parent = t;
            }
            return parent.m_GameObject;
        }

        internal static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.m_Transform.m_Parent; t != null; t = t.m_Parent) p = t.m_GameObject.name + "/" + p;
            return p;
        }

        /// <summary>An engine component asked of a scene stand-in object: the scene would have held it, so add it now.</summary>
        internal static Component AddSceneComponent(GameObject go, Type type)
        {
            if (type == typeof(RectTransform)) return go.EnsureRectTransform();
            Type add = null;
            if (type == typeof(SpriteRenderer) || type == typeof(Renderer)) add = typeof(SpriteRenderer);
            else if (type == typeof(UI.Text)) add = typeof(UI.Text);
            else if (type == typeof(UI.Image)) add = typeof(UI.Image);
            else if (type == typeof(Canvas)) add = typeof(Canvas);
            if (add == null) return null;
            Component c = go.AddComponent(add);
            if (c is SpriteRenderer sr) sr.sprite = Sprite.Blank(PathOf(go));
            if (c is UI.Text text) text.font = Font.Builtin;
            return c;
        }
    }

    /// <summary>Instantiate: clones a GameObject with its children and components, remapping references inside the clone.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, (Vector3 pos, Quaternion rot)? placement)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component src, Component dst)>();
            GameObject root = CloneTree(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);

            Transform rt = root.m_Transform;
            if (placement.HasValue)
            {
                rt.position = placement.Value.pos;
                rt.rotation = placement.Value.rot;
            }
            Scene.AwakeHierarchy(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, src.m_Transform is RectTransform);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_SceneStandIn = src.m_SceneStandIn;
            map[src] = go;
            Transform st = src.m_Transform, dt = go.m_Transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform sr && dt is RectTransform dr)
            {
                // Of a RectTransform's own layout values only the pivot is copied, unlike Unity's
                // Instantiate, which also copies anchors, size and anchored position.
                dr.m_Pivot = sr.m_Pivot;
            }
            map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in st.m_Children.ToArray())
            {
                if (child.m_Destroyed) continue;
                GameObject cg = CloneTree(child.m_GameObject, map, pairs);
                cg.m_Transform.m_Parent = dt;
                dt.m_Children.Add(cg.m_Transform);
            }
            return go;
        }

        /// <summary>
        /// Copies every instance field not marked [NonSerialized], private ones included, and any
        /// reference other than an Object, a one-dimensional array or a List&lt;T&gt; stays shared
        /// with the original; Unity's Instantiate copies only serialized fields (public or
        /// [SerializeField]), so other private fields are not carried over there.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050 // the [NonSerialized] flag: such fields are not copied, as in the engine
                    bool notSerialized = (f.Attributes & FieldAttributes.NotSerialized) != 0;
#pragma warning restore SYSLIB0050
                    if (notSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a when a.Rank == 1:
                {
                    var copy = (Array)a.Clone();
                    Type et = a.GetType().GetElementType();
                    if (!et.IsValueType && et != typeof(string))
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                }
                case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                {
                    var copy = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in list) copy.Add(Remap(item, map));
                    return copy;
                }
                default: return v;
            }
        }
    }
}
