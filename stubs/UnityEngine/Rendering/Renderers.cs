// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, LineRenderer, TrailRenderer and UnityEngine.Rendering.ShadowCastingMode (plain: keeps values; draws nothing).
using System;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabledValue = true;
        Material[] mats = new Material[0];
        [NonSerialized] bool[] instanced = new bool[0];
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        // Nothing is drawn here: the host (or a test) says whether a camera sees the renderer.
        public bool isVisible { get; set; } = true;

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        /// <summary>
        /// The bounds are a unit cube centred on the transform and scaled by it, whatever mesh or
        /// line the renderer holds, whereas Unity's bounds enclose what the renderer draws.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { if (mats.Length == 0) sharedMaterials = new[] { value }; else { mats[0] = value; Instanced()[0] = false; } }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])mats.Clone(); }
            set { mats = value != null ? (Material[])value.Clone() : new Material[0]; instanced = new bool[mats.Length]; }
        }
        // Reading material gives this renderer its own copy of the shared material, once, as the engine does.
        public Material material
        {
            get { return mats.Length > 0 ? Own(0) : null; }
            set { sharedMaterial = value; }
        }
        bool[] Instanced() { if (instanced == null || instanced.Length != mats.Length) instanced = new bool[mats.Length]; return instanced; }
        Material Own(int i)
        {
            var inst = Instanced();
            if (!inst[i] && mats[i] != null)
            {
                mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
                inst[i] = true;
            }
            return mats[i];
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time = 5f;
        public float widthMultiplier = 1f;
    }
}
