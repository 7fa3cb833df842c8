// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider, CapsuleCollider (plain: keep values; bounds are world AABBs from the transform and shape).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        public Bounds bounds => enabled && gameObject.activeInHierarchy ? ShapeBounds() : new Bounds();

        internal virtual Bounds ShapeBounds() => new Bounds(transform.position, Vector3.zero);

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        // World AABB of a box with the given world center, half-extents (already scaled) and rotation.
        internal static Bounds RotatedBox(Vector3 center, Vector3 e, Quaternion r)
        {
            Vector3 ex = Abs(r * new Vector3(e.x, 0, 0)) + Abs(r * new Vector3(0, e.y, 0)) + Abs(r * new Vector3(0, 0, e.z));
            return new Bounds(center, ex * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        internal override Bounds ShapeBounds() =>
            RotatedBox(transform.TransformPoint(center), Scale(size * 0.5f, Abs(transform.lossyScale)), transform.rotation);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        internal override Bounds ShapeBounds()
        {
            Vector3 s = Abs(transform.lossyScale);
            float r = Math.Abs(radius) * Math.Max(s.x, Math.Max(s.y, s.z));
            return new Bounds(transform.TransformPoint(center), new Vector3(2f * r, 2f * r, 2f * r));
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1; // 0 = X, 1 = Y, 2 = Z

        internal override Bounds ShapeBounds() =>
            CapsuleBounds(transform.TransformPoint(center), radius, height, direction, Abs(transform.lossyScale), transform.rotation);

        /// <summary>
        /// A rotated capsule gets the world box around its rotated bounding box, which can be
        /// larger than Unity's bounds for the same capsule, since Unity's follow the rounded ends.
        /// </summary>
        internal static Bounds CapsuleBounds(Vector3 c, float radius, float height, int dir, Vector3 s, Quaternion rot)
        {
            float sd = dir == 0 ? s.x : dir == 2 ? s.z : s.y;
            float sr = dir == 0 ? Math.Max(s.y, s.z) : dir == 2 ? Math.Max(s.x, s.y) : Math.Max(s.x, s.z);
            float r = Math.Abs(radius) * sr, half = Math.Max(Math.Abs(height) * sd * 0.5f, r);
            Vector3 e = new Vector3(dir == 0 ? half : r, dir == 1 ? half : r, dir == 2 ? half : r);
            return RotatedBox(c, e, rot);
        }
    }
}
