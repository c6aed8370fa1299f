// Stand-in for UnityEngine.Animator, RuntimeAnimatorController and AnimationClip: the playing state and its time, no posing.
using System;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Loop = 2,
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];

        internal AnimationClip Clip(string stateName)
        {
            foreach (AnimationClip clip in animationClips)
                if (clip != null && clip.name == stateName) return clip;
            return null;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;

        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }

        public bool IsName(string name) { return m_Name == name; }
    }

    // A state is a clip of the controller with the same name; the first clip is the default state.
    // Time runs with Time.time and speed; a state without a clip lasts one second, as in Unity.
    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        [SerializeField] float m_Speed = 1f;
        string m_State;
        float m_StartNormalized, m_StartTime;

        public float speed
        {
            get { return m_Speed; }
            set
            {
                Rebase();
                m_Speed = value;
            }
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                m_State = null;
                m_StartNormalized = 0f;
                m_StartTime = Time.time;
            }
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        // A negative-infinite time keeps the current time when the state does not change.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (m_Controller == null || m_Controller.Clip(stateName) == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName);
                return;
            }
            if (float.IsNegativeInfinity(normalizedTime))
                normalizedTime = stateName == State() ? Normalized() : 0f;
            // The new state shows at once in GetCurrentAnimatorStateInfo, unlike Unity, where Play
            // takes effect at the animator's next update.
            m_State = stateName;
            m_StartNormalized = normalizedTime;
            m_StartTime = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Name = State(), normalizedTime = Normalized(), length = Length() };
        }

        string State()
        {
            if (m_Controller == null) return null;
            if (m_State == null && m_Controller.animationClips.Length > 0 && m_Controller.animationClips[0] != null) return m_Controller.animationClips[0].name;
            return m_State;
        }

        float Length()
        {
            AnimationClip clip = State() == null ? null : m_Controller.Clip(State());
            return clip != null && clip.length > 0f ? clip.length : 1f;
        }

        /// <summary>
        /// Time runs on even while the Animator is disabled, unlike Unity, which advances a state
        /// only while the animator is enabled and updating.
        /// </summary>
        float Normalized() { return m_StartNormalized + (Time.time - m_StartTime) * m_Speed / Length(); }

        void Rebase()
        {
            m_StartNormalized = Normalized();
            m_StartTime = Time.time;
        }
    }
}
