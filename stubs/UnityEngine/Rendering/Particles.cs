// Stand-in for UnityEngine.ParticleSystem (with its modules and MinMaxCurve), ParticleEmitter and EllipsoidParticleEmitter (plain: keeps values and play state; simulates no particles).
using System;

namespace UnityEngine
{
    // Play state as the engine keeps it: playOnAwake starts it when its object becomes active; a looping system emits
    // until Stop, a non-looping one for its duration; it stays alive while its last particles live (startLifetime), in scaled time.
    public sealed class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool loop = true;
        public float startLifetime = 5f;
        float dur = 5f;
        bool emissionOn = true;
        MinMaxCurve emissionRate = new MinMaxCurve(10f);
        float flipU, flipV;
        [NonSerialized] bool playing, paused, emitting;
        [NonSerialized] float t, aliveFor;

        public bool isPlaying { get { return playing && !paused; } }
        public bool enableEmission { get { return emissionOn; } set { emissionOn = value; } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public TextureSheetAnimationModule textureSheetAnimation { get { return new TextureSheetAnimationModule(this); } }

        public void Play(bool withChildren = true) { Each(withChildren, p => p.DoPlay()); }
        public void Stop(bool withChildren = true) { Each(withChildren, p => { p.playing = p.paused = p.emitting = false; }); }
        public bool IsAlive(bool withChildren = true)
        {
            bool alive = false;
            Each(withChildren, p => alive |= p.playing || p.aliveFor > 0f);
            return alive;
        }

        void Each(bool withChildren, Action<ParticleSystem> a)
        {
            if (!withChildren || gameObject == null) { a(this); return; }
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) a(p);
        }
        void DoPlay()
        {
            if (paused) { paused = false; return; }
            if (!playing) t = 0f;
            playing = emitting = true;
        }

        internal override void OnBecameActive()
        {
            base.OnBecameActive();
            if (playOnAwake) DoPlay();
        }
        internal override void OnBecameInactive() { playing = paused = emitting = false; aliveFor = 0f; }
        protected internal override void EngineUpdate()
        {
            if (paused || (!playing && aliveFor <= 0f)) return;
            float dt = Time.deltaTime;
            if (playing)
            {
                t += dt;
                if (!loop && t >= dur) emitting = false;
            }
            if (emitting && emissionOn && emissionRate.constantMax > 0f) aliveFor = startLifetime;
            else
            {
                aliveFor = Math.Max(0f, aliveFor - dt);
                if (!emitting && aliveFor <= 0f) playing = false;
            }
        }

        public struct MinMaxCurve
        {
            public float constantMin, constantMax;
            public MinMaxCurve(float constant) { constantMin = 0f; constantMax = constant; }
        }

        // Module views write through to their system, as the engine's do.
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve rate { get { return ps.emissionRate; } set { ps.emissionRate = value; } }
        }

        public struct TextureSheetAnimationModule
        {
            readonly ParticleSystem ps;
            internal TextureSheetAnimationModule(ParticleSystem ps) { this.ps = ps; }
            public float flipU { get { return ps.flipU; } set { ps.flipU = value; } }
            public float flipV { get { return ps.flipV; } set { ps.flipV = value; } }
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float maxSize = 0.1f;
    }

    public sealed class EllipsoidParticleEmitter : ParticleEmitter { }
}
