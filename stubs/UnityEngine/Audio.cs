// Stand-in for the Unity engine (UnityEngine): AudioClip, AudioSource and AudioListener (timing only, no sound).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 0.5f;
    }

    public sealed class AudioSource : Behaviour
    {
        float remaining;
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            remaining = clip != null ? clip.length : 0.5f;
            playing = true;
        }

        public void Stop() { playing = false; remaining = 0; }

        /// <summary>
        /// Does nothing in this stub; Unity creates a temporary object that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

        internal void Advance(float dt)
        {
            if (!playing || AudioListener.pause || loop) return;
            remaining -= dt;
            if (remaining <= 1e-6f) { playing = false; remaining = 0; }
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
