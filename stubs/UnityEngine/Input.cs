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
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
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
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] s_Touches = Array.Empty<Touch>();
        static readonly List<Touch> s_Queued = new List<Touch>();

        public static int touchCount => s_Touches.Length;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        internal static void Queue(int fingerId, TouchPhase phase, float x, float y)
        {
            s_Queued.Add(new Touch { fingerId = fingerId, phase = phase, position = new Vector2(x, y) });
        }

        /// <summary>The queued touches become this frame's touches.</summary>
        internal static void BeginFrame()
        {
            s_Touches = s_Queued.ToArray();
            s_Queued.Clear();
        }

        internal static void Reset()
        {
            s_Touches = Array.Empty<Touch>();
            s_Queued.Clear();
        }
    }
}
