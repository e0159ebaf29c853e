// NOT engine API: the stand-in's own driver, used by the player and by tests in place of the engine's
// player loop. It runs frames, feeds touches, and lists what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Exceptions thrown by script code (Awake, Start, Update, coroutines) since the last Reset; each was also printed to standard error.</summary>
        public static IReadOnlyList<Exception> Errors => Scene.s_Errors;

        /// <summary>Destroys every object and clears input, time, coroutines, errors and the random seed (for tests).</summary>
        public static void Reset()
        {
            Scene.Clear();
            Input.Reset();
            Time.Reset();
            Random.InitState(0);
        }

        /// <summary>
        /// Runs one frame: the queued touches become Input's, Time advances one step, Start runs on new
        /// behaviours, Update on active enabled ones, coroutines advance, and destroyed objects go.
        /// </summary>
        public static void Frame()
        {
            Input.BeginFrame();
            Time.Advance();
            Scene.RunBehaviours();
            Scene.RunCoroutines();
            Scene.ProcessDestroyQueue();
        }

        /// <summary>Sends OnApplicationQuit to the behaviours, as the engine's player does when it ends.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Scene.s_Behaviours.ToArray())
            {
                System.Reflection.MethodInfo m = MonoBehaviour.FindMessage(b.GetType(), "OnApplicationQuit");
                if (m != null && !b.m_Destroyed && b.m_Awoken) Scene.Call(b, "OnApplicationQuit", () => m.Invoke(b, null));
            }
        }

        /// <summary>Queues a touch for the next frame, in screen pixels with y up (as the engine reports).</summary>
        public static void Touch(int fingerId, TouchPhase phase, float x, float y) => Input.Queue(fingerId, phase, x, y);

        /// <summary>HTTP requests (WWW) still in flight.</summary>
        public static int PendingRequests => WWW.Pending;

        /// <summary>Waits (in real time, running no frames) until no WWW request is in flight; true when none is left.</summary>
        public static bool WaitForRequests(int timeoutMs) => WWW.WaitAll(timeoutMs);

        /// <summary>
        /// Each visible sprite, image and text, one line each: "X Y ORDER sprite NAME" or "X Y ORDER text \"TEXT\"",
        /// X and Y the rounded world position, sorted by order, then y, then x. Visible: active in the
        /// hierarchy, renderer/graphic enabled, a sprite (or non-empty text), colour alpha above 0, a
        /// non-zero scale, and a position on the screen.
        /// </summary>
        public static List<string> Screen()
        {
            var items = new List<(int order, int x, int y, string what)>();
            foreach (GameObject go in Scene.s_Objects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                Vector3 s = go.m_Transform.lossyScale;
                if (s.x == 0f || s.y == 0f) continue;
                Vector3 p = go.m_Transform.position;
                int x = Mathf.RoundToInt(p.x), y = Mathf.RoundToInt(p.y);
                foreach (Component c in go.m_Components)
                {
                    if (c.m_Destroyed) continue;
                    switch (c)
                    {
                        case SpriteRenderer sr when sr.enabled && sr.sprite != null && sr.color.a > 0f && OnScreen(p, sr.sprite, s):
                            items.Add((sr.sortingOrder, x, y, "sprite " + sr.sprite.name));
                            break;
                        case UI.Image im when im.enabled && im.sprite != null && im.color.a > 0f && im.fillAmount > 0f && OnScreen(p, im.sprite, s):
                            items.Add((CanvasOrder(go), x, y, "sprite " + im.sprite.name));
                            break;
                        case UI.Text tx when tx.enabled && !string.IsNullOrEmpty(tx.text) && tx.color.a > 0f && OnScreen(p, null, s):
                            items.Add((CanvasOrder(go), x, y, "text \"" + Escape(tx.text) + "\""));
                            break;
                    }
                }
            }
            items.Sort((a, b) =>
            {
                int r = a.order.CompareTo(b.order);
                if (r == 0) r = a.y.CompareTo(b.y);
                if (r == 0) r = a.x.CompareTo(b.x);
                if (r == 0) r = string.CompareOrdinal(a.what, b.what);
                return r;
            });
            var lines = new List<string>(items.Count);
            foreach (var i in items)
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", i.x, i.y, i.order, i.what));
            return lines;
        }

        /// <summary>Whether any of a sprite (or, for a text, its position) lies on the screen.</summary>
        static bool OnScreen(Vector3 p, Sprite sprite, Vector3 scale)
        {
            float hw = sprite != null ? sprite.rect.width * Mathf.Abs(scale.x) * 0.5f : 0f;
            float hh = sprite != null ? sprite.rect.height * Mathf.Abs(scale.y) * 0.5f : 0f;
            return p.x + hw >= 0 && p.y + hh >= 0 && p.x - hw <= global::UnityEngine.Screen.width && p.y - hh <= global::UnityEngine.Screen.height;
        }

        /// <summary>The sorting order a UI graphic draws at: the nearest canvas that overrides sorting, else the outermost canvas.</summary>
        static int CanvasOrder(GameObject go)
        {
            Canvas last = null;
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                Canvas c = t.m_GameObject.GetComponentNoStandIn<Canvas>();
                if (c == null) continue;
                if (c.overrideSorting) return c.sortingOrder;
                last = c;
            }
            return last != null ? last.sortingOrder : 0;
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n");
    }
}
