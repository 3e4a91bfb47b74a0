// Stand-in for the Unity engine's legacy Animation component (Animation, AnimationState,
// AnimationClip): not the engine. A clip is a name and a length; a played clip runs on the game
// clock (Time.time) at its state's speed and stops at its end, where a queued clip starts. All
// clips share one layer. No curves are sampled.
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

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class Animation : Behaviour
    {
        public bool playAutomatically = true;
        /// <summary>The clips of the component, by their names; a view lists them.</summary>
        [SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
        /// <summary>The default clip; a view names one of the clips.</summary>
        [SerializeField] string m_Clip;
        [NonSerialized] Dictionary<string, AnimationState> m_States;
        [NonSerialized] readonly Queue<string> m_Queued = new Queue<string>();
        [NonSerialized] AnimationState m_Current;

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

        public AnimationClip clip { get { return GetClip(m_Clip); } }

        /// <summary>The named clip of the component; null when there is none.</summary>
        public AnimationClip GetClip(string name)
        {
            foreach (AnimationClip c in m_Animations) if (c.name == name) return c;
            return null;
        }

        /// <summary>Both modes stop every other clip: all clips are on one layer.</summary>
        public bool Play(string name, PlayMode mode)
        {
            return Play(name);
        }

        /// <summary>Plays the named clip when the one playing ends (at once when none plays).</summary>
        public void PlayQueued(string name)
        {
            RunQueue();
            if (m_Current != null && m_Current.playing) m_Queued.Enqueue(name);
            else Play(name);
        }

        void RunQueue()
        {
            while (m_Queued.Count > 0 && (m_Current == null || !m_Current.playing))
            {
                AnimationState next = this[m_Queued.Dequeue()];
                if (next != null) PlayState(next);
            }
        }

        void PlayState(AnimationState state)
        {
            foreach (AnimationState other in States.Values) if (other != state) other.Stop();
            state.Play();
            m_Current = state;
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

        /// <summary>Plays the named clip and stops the others and the queue; false when there is no such clip.</summary>
        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null) return false;
            m_Queued.Clear();
            PlayState(state);
            return true;
        }

        public bool IsPlaying(string name)
        {
            RunQueue();
            AnimationState state = this[name];
            return state != null && state.playing;
        }

        public void Stop()
        {
            m_Queued.Clear();
            foreach (AnimationState state in States.Values) state.Stop();
        }
    }
}
