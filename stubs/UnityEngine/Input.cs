// Stand-in for the game engine's Time, Screen and touch Input (not the real engine). Frames are a fixed
// 1/30 s step (so runs repeat); touches are the ones the host fed in for the current frame, in screen
// pixels with y up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The fixed length of a frame, in unscaled seconds.</summary>
        public const float FrameStep = 1f / 30f;

        static float s_TimeScale = 1f;
        static float s_DeltaTime = FrameStep;

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = Math.Max(0f, value);
        }

        /// <summary>This frame's step times the time scale.</summary>
        public static float deltaTime => s_DeltaTime;
        public static float unscaledDeltaTime => FrameStep;
        public static float smoothDeltaTime => s_DeltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeSinceLevelLoad => time;
        /// <summary>Frame-based like everything else here (unscaled frame steps since start), so runs repeat.</summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            s_DeltaTime = FrameStep * s_TimeScale;
            time += s_DeltaTime;
            unscaledTime += FrameStep;
        }

        internal static void Reset()
        {
            s_TimeScale = 1f;
            s_DeltaTime = FrameStep;
            time = 0f;
            unscaledTime = 0f;
            frameCount = 0;
        }
    }

    public static class Screen
    {
        public static int width => 640;
        public static int height => 1136;
        public static float dpi => 326f;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] s_Touches = Array.Empty<Touch>();
        static readonly List<Touch> s_Queued = new List<Touch>();
        static readonly Dictionary<int, Vector2> s_LastPos = new Dictionary<int, Vector2>();

        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; } = true;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        internal static void Queue(int fingerId, TouchPhase phase, float x, float y)
        {
            s_Queued.Add(new Touch { fingerId = fingerId, phase = phase, position = new Vector2(x, y), rawPosition = new Vector2(x, y), tapCount = 1 });
        }

        /// <summary>The queued touches become this frame's touches (with their movement since the finger's last report).</summary>
        internal static void BeginFrame()
        {
            var list = new List<Touch>();
            foreach (Touch q in s_Queued)
            {
                Touch t = q;
                if (t.phase != TouchPhase.Began && s_LastPos.TryGetValue(t.fingerId, out Vector2 last)) t.deltaPosition = t.position - last;
                else t.deltaPosition = Vector2.zero;
                t.deltaTime = Time.unscaledDeltaTime;
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) s_LastPos.Remove(t.fingerId);
                else s_LastPos[t.fingerId] = t.position;
                list.Add(t);
            }
            s_Queued.Clear();
            s_Touches = list.ToArray();
        }

        internal static void Reset()
        {
            s_Touches = Array.Empty<Touch>();
            s_Queued.Clear();
            s_LastPos.Clear();
        }
    }
}
