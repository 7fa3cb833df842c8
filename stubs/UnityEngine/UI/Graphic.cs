// Stand-in for UnityEngine.UI graphics (Graphic, MaskableGraphic, Text, Image, Shadow, Outline): plain values; CrossFadeAlpha/CrossFadeColor fade the CanvasRenderer's colour over time.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        CanvasRenderer m_CanvasRenderer;

        /// <summary>
        /// Storing the colour redraws nothing here; in Unity the setter also marks the graphic's
        /// vertices dirty so the new colour goes into its mesh.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null) m_CanvasRenderer = GetComponent<CanvasRenderer>();
                if (m_CanvasRenderer == null) m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                return m_CanvasRenderer;
            }
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (canvasRenderer == null || (!useRGB && !useAlpha)) return;
            if (canvasRenderer.GetColor().Equals(targetColor)) { canvasRenderer.StopTween(); return; }
            canvasRenderer.StartTween(targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color target = Color.black;
            target.a = alpha;
            CrossFadeColor(target, duration, ignoreTimeScale, true, false);
        }

        // The engine's fade is a coroutine on the Graphic: it stops when the object is deactivated or the Graphic destroyed.
        protected override void OnDisable()
        {
            base.OnDisable();
            if (!gameObject.activeInHierarchy && m_CanvasRenderer != null) m_CanvasRenderer.StopTween();
        }
        protected internal override void EngineDestroyed()
        {
            if (m_CanvasRenderer != null) m_CanvasRenderer.StopTween();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = string.Empty;
        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    /// <summary>
    /// Here it only stores a colour; in Unity Shadow is a mesh effect that adds an offset copy of
    /// the graphic's mesh.
    /// </summary>
    public class Shadow : UIBehaviour
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
    }

    public class Outline : Shadow
    {
    }
}
