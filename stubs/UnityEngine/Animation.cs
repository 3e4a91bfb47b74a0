// Stand-in for the Unity engine's legacy Animation component (Animation, AnimationState,
// AnimationClip): not the engine. A clip is a name and a length; a played clip runs on the game
// clock (Time.time) at its state's speed and stops at its end. No curves are sampled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        /// <summary>Seconds the clip lasts; a view sets it.</summary>
        public float length { get; set; }
    }

    public sealed class AnimationState
    {
        readonly AnimationClip m_Clip;
        bool m_Playing;
        float m_Time;
        float m_Speed = 1f;
        float m_Stamp;

        internal AnimationState(AnimationClip clip) { m_Clip = clip; }

        public string name { get { return m_Clip.name; } }
        public float length { get { return m_Clip.length; } }
        public float speed { get { return m_Speed; } set { Advance(); m_Speed = value; } }
        public float time { get { Advance(); return m_Time; } set { Advance(); m_Time = value; } }

        internal bool playing { get { Advance(); return m_Playing; } }

        internal void Play()
        {
            Advance();
            m_Playing = true;
            m_Stamp = Time.time;
        }

        /// <summary>Stopping rewinds the clip.</summary>
        internal void Stop()
        {
            m_Playing = false;
            m_Time = 0f;
        }

        /// <summary>Moves the clip on by the game time since it was last looked at; past its end (or its start, played backwards) it stops.</summary>
        void Advance()
        {
            if (!m_Playing)
            {
                return;
            }
            m_Time += (Time.time - m_Stamp) * m_Speed;
            m_Stamp = Time.time;
            if (m_Time >= m_Clip.length || m_Time < 0f)
            {
                Stop();
            }
        }
    }

    public sealed class Animation : Behaviour
    {
        public bool playAutomatically = true;
        /// <summary>The clips of the component, by their names; a view lists them.</summary>
        [SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
        [NonSerialized] Dictionary<string, AnimationState> m_States;

        Dictionary<string, AnimationState> States
        {
            get
            {
                if (m_States == null)
                {
                    m_States = new Dictionary<string, AnimationState>();
                    foreach (AnimationClip clip in m_Animations) m_States[clip.name] = new AnimationState(clip);
                }
                return m_States;
            }
        }

        /// <summary>The state of the named clip; null when there is no such clip.</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                return States.TryGetValue(name, out state) ? state : null;
            }
        }

        /// <summary>Plays the named clip and stops the others; false when there is no such clip.</summary>
        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null) return false;
            foreach (AnimationState other in States.Values) if (other != state) other.Stop();
            state.Play();
            return true;
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.playing;
        }

        public void Stop()
        {
            foreach (AnimationState state in States.Values) state.Stop();
        }
    }
}
