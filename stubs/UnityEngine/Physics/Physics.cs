// Stand-in for UnityEngine.Physics, RaycastHit, QueryTriggerInteraction (queries test enabled colliders' world bounds; IgnoreCollision only checks its colliders; no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Rigidbody rigidbody => collider == null ? null : collider.attachedRigidbody;
        public Transform transform
        {
            get
            {
                Rigidbody rb = rigidbody;
                if (rb != null) return rb.transform;
                return collider == null ? null : collider.transform;
            }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (collider1 == null) throw new ArgumentNullException(nameof(collider1));
            if (collider2 == null) throw new ArgumentNullException(nameof(collider2));
        }

        // For the host's reset between runs.
        internal static void Reset() { gravity = new Vector3(0f, -9.81f, 0f); }

        // Every enabled collider the ray (or a sphere of the given radius) meets within maxDistance, nearest first.
        static List<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            if (direction.sqrMagnitude == 0f || float.IsNaN(maxDistance) || maxDistance < 0f) return hits;
            Vector3 dir = direction.normalized;
            var ray = new Ray(origin, dir);
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c == null || !c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && q == QueryTriggerInteraction.Ignore) continue;
                Bounds b = c.bounds;
                if (radius > 0f) b = new Bounds(b.center, b.size + new Vector3(2f * radius, 2f * radius, 2f * radius));
                if (b.Contains(origin))
                {
                    // A ray starting inside a collider does not hit it; a sphere cast reports the overlap at distance 0.
                    if (radius > 0f) hits.Add(new RaycastHit { collider = c, point = Vector3.zero, normal = -dir, distance = 0f });
                    continue;
                }
                // Rays and sphere casts meet the collider's axis-aligned world box, widened by the
                // radius on every axis for a sphere cast. A hit near a box corner or beside a
                // sphere can therefore be reported where Unity would miss, because Unity tests the
                // real shape.
                if (!b.IntersectRay(ray, out float d) || d < 0f || d > maxDistance) continue;
                Vector3 p = origin + dir * d;
                // The normal is that of the nearest face of the world box, so it always lies along
                // a world axis, unlike Unity's normal of the surface that was hit.
                Vector3 n = FaceNormal(b, p);
                hits.Add(new RaycastHit { collider = c, point = p - n * radius, normal = n, distance = d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        static Vector3 FaceNormal(Bounds b, Vector3 p)
        {
            Vector3 min = b.min, max = b.max;
            float best = float.MaxValue; Vector3 n = Vector3.up;
            void Try(float gap, Vector3 normal) { if (gap < best) { best = gap; n = normal; } }
            Try(Math.Abs(p.x - min.x), Vector3.left); Try(Math.Abs(p.x - max.x), Vector3.right);
            Try(Math.Abs(p.y - min.y), Vector3.down); Try(Math.Abs(p.y - max.y), Vector3.up);
            Try(Math.Abs(p.z - min.z), Vector3.back); Try(Math.Abs(p.z - max.z), Vector3.forward);
            return n;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<RaycastHit> hits = Cast(origin, 0f, direction, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : default;
            return hits.Count > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Cast(origin, 0f, direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Cast(origin, Math.Max(radius, 0f), direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();
    }
}
