// Engine stand-in (UnityEngine.Animation, AnimationState, WrapMode): named clips of a length.
// Play and CrossFade start a clip in game time; in Once mode it ends after length / speed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationState
    {
        public float speed = 1;
        internal string name;
        internal float length;
    }

    public class Animation : Behaviour
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        private AnimationState playing;
        private float playedAt;

        public WrapMode wrapMode;

        // Called by the host that builds the object: a clip of that length in seconds.
        public void AddClip(string name, float length)
        {
            states.Add(new AnimationState { name = name, length = length });
        }

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.name == name); }
        }

        public int GetClipCount()
        {
            return states.Count;
        }

        // For the host's screen: the clip that plays, or null.
        public string playingClip
        {
            get { return isPlaying ? playing.name : null; }
        }

        public bool isPlaying
        {
            get
            {
                if (playing != null && wrapMode == WrapMode.Once && playing.speed != 0
                    && Time.time - playedAt >= playing.length / Math.Abs(playing.speed))
                    playing = null;
                return playing != null;
            }
        }

        public bool Play()
        {
            return states.Count > 0 && Play(states[0].name);
        }

        public bool Play(string animation)
        {
            playing = this[animation];
            playedAt = Time.time;
            return playing != null;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void Stop()
        {
            playing = null;
        }
    }
}
