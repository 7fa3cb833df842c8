// Stand-in for UnityEngine.AudioSource, AudioClip, AudioListener and AudioLowPassFilter (plain: keeps values and play state; plays nothing).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float len;
        public float length { get { return len; } }
        AudioClip() { }

        internal static AudioClip Named(string name, float length) { return new AudioClip { name = name, len = length }; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, len = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    // Audio plays in real time (unscaled), stops while AudioListener.pause is set, and stops when disabled or deactivated.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        float vol = 1f, pit = 1f;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float pos, delay, oneShotLeft;
        // Recorded for the host: the last clip given to PlayOneShot and how many one-shots were played.
        [NonSerialized] public AudioClip lastOneShotClip;
        [NonSerialized] public int oneShotCount;

        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public float pitch { get { return pit; } set { pit = Mathf.Clamp(value, -3f, 3f); } }
        public bool isPlaying { get { return !paused && (playing || oneShotLeft > 0f); } }
        public float time
        {
            get { return pos; }
            set { pos = Math.Max(0f, clip != null ? Math.Min(value, clip.length) : value); }
        }

        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            if (clip == null || !Playable()) return;
            if (paused) paused = false;
            else if (playing) pos = 0f;
            playing = true;
            this.delay = Math.Max(0f, delay);
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            if (!Playable()) return;
            lastOneShotClip = clip;
            oneShotCount++;
            float d = pit != 0f ? clip.length / Math.Abs(pit) : clip.length;
            oneShotLeft = Math.Max(oneShotLeft, d);
        }
        public void Pause() { if (playing || oneShotLeft > 0f) paused = true; }
        public void UnPause() { paused = false; }
        public void Stop() { playing = paused = false; pos = delay = oneShotLeft = 0f; }

        bool Playable()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }
        internal override void Enabled() { if (playOnAwake) Play(); }
        internal override void Disabled() { Stop(); }
        protected internal override void EngineDestroyed() { Stop(); }
        protected internal override void EngineUpdate()
        {
            if (paused || AudioListener.pause) return;
            float dt = Time.unscaledDeltaTime;
            if (oneShotLeft > 0f) oneShotLeft = Math.Max(0f, oneShotLeft - dt);
            if (!playing) return;
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return;
                dt = -delay; delay = 0f;
            }
            float len = clip != null ? clip.length : 0f;
            pos += dt * pit;
            if (pos >= len || pos < 0f)
            {
                if (loop && len > 0f) { pos %= len; if (pos < 0f) pos += len; }
                else if (!loop) { playing = false; pos = 0f; }
                else pos = 0f;
            }
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
        internal static void Reset() { volume = 1f; pause = false; }
    }

    public sealed class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000f;
    }
}
