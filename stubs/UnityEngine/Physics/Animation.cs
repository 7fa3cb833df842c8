// Stand-in for UnityEngine.Animation, AnimationState, AnimationClip, WrapMode, QueueMode, PlayMode (legacy animation: keeps clip states; times, fades, queues and Once clips advance each frame; nothing is posed).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        internal float fadeTarget = 1f, fadeSpeed;
        internal bool stopWhenFaded;

        public string name { get; set; }
        internal AnimationClip clip;
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip == null ? 0f : clip.length;
        public float normalizedTime
        {
            get => length > 0f ? time / length : 0f;
            set => time = value * length;
        }

        internal void Stop() { enabled = false; time = 0f; weight = 0f; stopWhenFaded = false; fadeSpeed = 0f; }

        internal void Start()
        {
            if (!enabled) { enabled = true; time = speed < 0f ? length : 0f; weight = 0f; }
            stopWhenFaded = false;
        }

        internal void FadeTo(float target, float fadeLength, bool stopAtZero)
        {
            fadeTarget = target; stopWhenFaded = stopAtZero && target <= 0f;
            if (fadeLength <= 0f) { weight = target; fadeSpeed = 0f; if (stopWhenFaded) Stop(); }
            else fadeSpeed = System.Math.Abs(target - weight) / fadeLength;
        }

        internal void Advance(float dt)
        {
            if (!enabled) return;
            if (fadeSpeed > 0f)
            {
                weight = weight < fadeTarget ? System.Math.Min(fadeTarget, weight + fadeSpeed * dt) : System.Math.Max(fadeTarget, weight - fadeSpeed * dt);
                if (weight == fadeTarget) { fadeSpeed = 0f; if (stopWhenFaded) { Stop(); return; } }
            }
            time += dt * speed;
            WrapMode w = wrapMode == WrapMode.Default ? WrapMode.Once : wrapMode;
            if (w == WrapMode.ClampForever) time = System.Math.Clamp(time, 0f, length);
            else if (w == WrapMode.Once && (speed >= 0f ? time >= length : time <= 0f)) Stop();
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        // The clips are the component's data (copied by Instantiate); the states are made per component from them.
        AnimationClip[] clips = new AnimationClip[0];
        string[] clipNames = new string[0];
        readonly List<AnimationState> built = new List<AnimationState>();
        readonly List<(string name, float fade)> queue = new List<(string, float)>();

        // The default clip, played by Play() with no name.
        public AnimationClip clip { get; set; }

        List<AnimationState> states
        {
            get
            {
                for (int i = built.Count; i < clips.Length; i++)
                    built.Add(new AnimationState { name = clipNames[i], clip = clips[i], wrapMode = clips[i] == null ? WrapMode.Default : clips[i].wrapMode });
                return built;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            int i = System.Array.IndexOf(clipNames, newName);
            if (i < 0)
            {
                System.Array.Resize(ref clips, clips.Length + 1); System.Array.Resize(ref clipNames, clipNames.Length + 1);
                i = clips.Length - 1;
            }
            else if (i < built.Count) built[i] = new AnimationState { name = newName, clip = clip, wrapMode = clip == null ? WrapMode.Default : clip.wrapMode };
            clips[i] = clip; clipNames[i] = newName;
        }

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();

        public bool isPlaying => states.Exists(s => s.enabled);

        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play(PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = clip == null ? null : states.Find(x => x.clip == clip) ?? this[clip.name];
            return s != null && Play(s.name, mode);
        }

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            // The mode argument is ignored here: every other state is stopped, as PlayMode.StopAll
            // would do, while in Unity the default StopSameLayer stops only the states on the
            // played state's layer (these states have no layer).
            foreach (AnimationState o in states) if (o != s) o.Stop();
            s.Start(); s.FadeTo(1f, 0f, false);
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[animation];
            if (s == null) return;
            // As in Play, the mode is ignored: every other enabled state fades out and then stops,
            // whatever its layer, where Unity's default StopSameLayer fades out only that layer.
            foreach (AnimationState o in states) if (o != s && o.enabled) o.FadeTo(0f, fadeLength, true);
            s.Start(); s.FadeTo(1f, fadeLength, false);
        }

        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f)
        {
            AnimationState s = this[animation];
            if (s == null || (!s.enabled && targetWeight <= 0f)) return;
            s.Start(); s.FadeTo(targetWeight, fadeLength, false);
        }

        /// <summary>
        /// The PlayMode argument is dropped. The queued clip later starts through Play or
        /// CrossFade, so it also stops or fades every other state.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
            => Queue(animation, -1f, queue);

        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
            => Queue(animation, fadeLength, queue);

        // Starts when every other clip has finished (CompleteOthers), or now.
        AnimationState Queue(string animation, float fade, QueueMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            if (mode == QueueMode.PlayNow || !isPlaying) StartQueued(animation, fade);
            else queue.Add((animation, fade));
            return s;
        }

        void StartQueued(string animation, float fade)
        {
            if (fade < 0f) Play(animation); else CrossFade(animation, fade);
        }

        public void Stop() { foreach (AnimationState s in states) s.Stop(); queue.Clear(); }
        public void Stop(string name) => this[name]?.Stop();
        public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }

        protected internal override void EngineUpdate()
        {
            float dt = Time.deltaTime;
            foreach (AnimationState s in states.ToArray()) s.Advance(dt);
            if (queue.Count > 0 && !isPlaying)
            {
                var next = queue[0]; queue.RemoveAt(0);
                StartQueued(next.name, next.fade);
            }
        }
    }
}
