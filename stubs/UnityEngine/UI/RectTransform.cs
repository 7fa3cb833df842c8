// Stand-in for UnityEngine.RectTransform: anchors, size and anchored position over the Transform's local position, as the engine relates them.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get { return m_AnchorMin; } set { Relayout(() => m_AnchorMin = value); } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { Relayout(() => m_AnchorMax = value); } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { Relayout(() => m_SizeDelta = value); } }

        // The pivot's position relative to the reference point between the anchors (in the parent's rect).
        public Vector3 anchoredPosition3D
        {
            get { Vector2 r = AnchorReference(); Vector3 p = localPosition; return new Vector3(p.x - r.x, p.y - r.y, p.z); }
            set { Vector2 r = AnchorReference(); localPosition = new Vector3(value.x + r.x, value.y + r.y, value.z); }
        }
        public Vector2 anchoredPosition
        {
            get { Vector3 a = anchoredPosition3D; return new Vector2(a.x, a.y); }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }

        // Size of the rect: the parent's size between the anchors plus sizeDelta.
        Vector2 RectSize()
        {
            Vector2 ps = parent is RectTransform p ? p.RectSize() : new Vector2(0f, 0f);
            return new Vector2(ps.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x, ps.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
        }
        Vector2 AnchorReference()
        {
            if (!(parent is RectTransform p)) return new Vector2(0f, 0f);
            Vector2 ps = p.RectSize();
            float rx = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ry = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(-p.m_Pivot.x * ps.x + ps.x * rx, -p.m_Pivot.y * ps.y + ps.y * ry);
        }
        // The engine keeps anchored positions when anchors or sizes change; local positions follow.
        void Relayout(System.Action change)
        {
            var kept = new List<KeyValuePair<RectTransform, Vector3>>();
            Collect(this, kept);
            change();
            foreach (var k in kept) k.Key.anchoredPosition3D = k.Value;
        }
        static void Collect(RectTransform rt, List<KeyValuePair<RectTransform, Vector3>> kept)
        {
            kept.Add(new KeyValuePair<RectTransform, Vector3>(rt, rt.anchoredPosition3D));
            for (int i = 0; i < rt.childCount; i++)
                if (rt.GetChild(i) is RectTransform c) Collect(c, kept);
        }
    }
}
