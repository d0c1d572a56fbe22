// Stand-in for the Unity engine (UnityEngine): legacy Animation, AnimationState and AnimationClip.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation owner;
        internal List<Transform> mixing = new List<Transform>();

        internal AnimationState(Animation owner, string name) { this.owner = owner; this.name = name; }

        public string name { get; set; }
        public float length { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }

        public float normalizedSpeed { get { return length == 0 ? 0 : speed / length; } set { speed = value * length; } }
        public float normalizedTime { get { return length == 0 ? 0 : time / length; } set { time = value * length; } }

        public void AddMixingTransform(Transform mix) { mixing.Add(mix); }

        internal AnimationState CopyFor(Animation newOwner)
        {
            AnimationState s = (AnimationState)MemberwiseClone();
            s.owner = newOwner;
            s.mixing = new List<Transform>(mixing);
            return s;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationState> states = new List<AnimationState>();

        public AnimationCullingType cullingType { get; set; }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states) if (s.enabled) return true;
                return false;
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name gives a new state of length 1 here, where Unity returns null.
                foreach (AnimationState s in states) if (s.name == name) return s;
                AnimationState n = new AnimationState(this, name);
                states.Add(n);
                return n;
            }
        }

        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            foreach (AnimationState s in states)
                if (s != target && s.layer == target.layer && s.enabled) StopState(s);
            if (!target.enabled)
            {
                if (target.speed < 0 && target.time <= 0) target.time = target.length;
                else if (target.speed >= 0 && target.time >= target.length) target.time = 0;
                target.enabled = true;
            }
            target.weight = 1f;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// Both overloads switch at once with no blend, and fadeLength is ignored; Unity fades over
        /// time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public bool IsPlaying(string name)
        {
            foreach (AnimationState s in states) if (s.name == name) return s.enabled;
            return false;
        }

        public void Stop() { foreach (AnimationState s in states) StopState(s); }

        public void Stop(string name)
        {
            foreach (AnimationState s in states) if (s.name == name) StopState(s);
        }

        static void StopState(AnimationState s)
        {
            s.enabled = false;
            s.time = 0;
            s.weight = 0;
        }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        internal void Advance(float dt)
        {
            if (!enabledField || !go.activeInHierarchy) return;
            foreach (AnimationState s in states)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                // A playing state stops at its end whatever its wrapMode, so Loop and PingPong do
                // not repeat as they do in Unity.
                if ((s.speed > 0 && s.time >= s.length) || (s.speed < 0 && s.time <= 0)) StopState(s);
            }
        }

        internal override void Cloned(Component source)
        {
            states = new List<AnimationState>();
            foreach (AnimationState s in ((Animation)source).states) states.Add(s.CopyFor(this));
        }
    }
}
