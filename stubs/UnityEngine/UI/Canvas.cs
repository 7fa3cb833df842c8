// Stand-in for UnityEngine.Canvas, CanvasGroup and CanvasRenderer (plain: they keep values; CanvasRenderer runs a Graphic's colour fade).
using System;

namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;

        // The colour tween a Graphic started (the engine's ColorTween on the Graphic's TweenRunner).
        [NonSerialized] bool tweening;
        [NonSerialized] Color tweenStart, tweenTarget;
        [NonSerialized] float tweenElapsed, tweenDuration;
        [NonSerialized] bool tweenUnscaled, tweenRGB, tweenAlpha;

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }

        internal void StartTween(Color target, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            StopTween();
            tweenStart = m_Color; tweenTarget = target; tweenDuration = duration; tweenElapsed = 0f;
            tweenUnscaled = ignoreTimeScale; tweenAlpha = useAlpha; tweenRGB = useRGB;
            // On an inactive object, or with no duration, the engine sets the end value at once.
            if (!gameObject.activeInHierarchy || duration <= 0f) { TweenValue(1f); return; }
            tweening = true;
        }
        internal void StopTween() { tweening = false; }

        void TweenValue(float t)
        {
            Color c = Color.Lerp(tweenStart, tweenTarget, t);
            if (!tweenRGB) { c.r = tweenStart.r; c.g = tweenStart.g; c.b = tweenStart.b; }
            if (!tweenAlpha) c.a = tweenStart.a;
            SetColor(c);
        }

        protected internal override void EngineUpdate()
        {
            if (!tweening) return;
            tweenElapsed += tweenUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (tweenElapsed >= tweenDuration) { tweening = false; TweenValue(1f); }
            else TweenValue(Mathf.Clamp01(tweenElapsed / tweenDuration));
        }
    }
}
