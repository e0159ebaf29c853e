// Stand-in for the game engine's Resources and audio (not the real engine): Resources.Load hands out
// named blank placeholders (the art, fonts and sounds are not shipped), AudioClip, AudioSource (a clip
// that starts playing prints one line: "music NAME" on the object named "Music", otherwise "sound NAME").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        /// <summary>
        /// Loads an asset. Nothing is shipped, so a Sprite, Font or AudioClip is a blank placeholder
        /// named by its path (sprites are Sprite.BlankSize pixels square); the same path gives the same object.
        /// Other asset types are not found (null).
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null || systemTypeInstance == null) return null;
            Type t = systemTypeInstance;
            if (s_Cache.TryGetValue((path, t), out Object cached) && cached) return cached;
            Object made;
            if (t == typeof(Sprite)) made = Sprite.Blank(path);
            else if (t == typeof(Font)) made = new Font(path);
            else if (t == typeof(AudioClip)) made = new AudioClip(path);
            else return null;
            s_Cache[(path, t)] = made;
            return made;
        }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>Length in seconds that a placeholder clip reports (the sound files are not shipped).</summary>
        public const float PlaceholderLength = 1f;

        internal AudioClip(string name) { this.name = name; }

        public float length => PlaceholderLength;
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Loop;
        float m_Volume = 1f;
        float m_Pitch = 1f;
        bool m_Playing;
        bool m_Paused;
        float m_Elapsed;      // seconds played before the current run
        float m_RunStart;     // Time.unscaledTime when the current run started

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get => m_Pitch; set => m_Pitch = value; }

        /// <summary>Playing until stopped, paused, or (not looping) until the clip's length has passed.</summary>
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || m_Clip == null) return false;
                if (m_Loop) return true;
                return m_Elapsed + (Time.unscaledTime - m_RunStart) * Math.Abs(m_Pitch) < m_Clip.length;
            }
        }

        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled) return;
            m_Playing = true;
            m_Paused = false;
            m_Elapsed = 0f;
            m_RunStart = Time.unscaledTime;
            Announce(m_Clip);
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
        }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_Elapsed += Time.unscaledTime - m_RunStart;
            m_Paused = true;
        }

        public void UnPause()
        {
            if (!m_Playing || !m_Paused) return;
            m_Paused = false;
            m_RunStart = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || volumeScale <= 0f || !isActiveAndEnabled) return;
            Announce(clip);
        }

        /// <summary>Prints the clip that starts, unless the source is silent (at zero volume).</summary>
        void Announce(AudioClip c)
        {
            if (m_Volume <= 0f) return;
            Console.Out.WriteLine((m_GameObject.name == "Music" ? "music " : "sound ") + c.name);
        }
    }
}
