// Stand-in for UnityEngine.AudioSource, AudioClip and AudioListener: playback state and time, no sound.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    public class AudioListener : Behaviour
    {
    }

    // Playback time runs with Time.time and pitch; a clip that does not loop stops at its end.
    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Loop;
        bool m_Playing, m_Paused;
        float m_StartTime, m_StartAt;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (ReferenceEquals(m_Clip, value)) return;
                Stop();
                m_Clip = value;
            }
        }

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public float pitch
        {
            get { return m_Pitch; }
            set
            {
                m_StartAt = time;
                m_StartTime = Time.time;
                m_Pitch = value;
            }
        }

        public bool isPlaying { get { return m_Playing && !m_Paused && (m_Loop || Elapsed() < ClipLength()); } }

        public float time
        {
            get
            {
                if (!m_Playing) return 0f;
                float t = Elapsed(), len = ClipLength();
                if (len <= 0f) return 0f;
                return m_Loop ? t % len : Math.Min(t, len);
            }
        }

        // Resumes a paused source, otherwise starts the clip from the beginning.
        public void Play()
        {
            if (m_Playing && m_Paused)
            {
                m_Paused = false;
                m_StartTime = Time.time;
                return;
            }
            m_Playing = m_Clip != null;
            m_Paused = false;
            m_StartAt = 0f;
            m_StartTime = Time.time;
        }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_StartAt = Elapsed();
            m_Paused = true;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_StartAt = 0f;
        }

        float ClipLength() { return m_Clip == null ? 0f : m_Clip.length; }

        /// <summary>
        /// Playback follows scaled game time, so setting Time.timeScale to 0 freezes it here,
        /// unlike Unity, whose audio keeps playing regardless of timeScale.
        /// </summary>
        float Elapsed() { return m_Paused ? m_StartAt : m_StartAt + (Time.time - m_StartTime) * m_Pitch; }
    }
}
