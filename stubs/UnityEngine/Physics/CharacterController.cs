// Stand-in for UnityEngine.CharacterController, CollisionFlags, ControllerColliderHit (plain: Move moves the transform; no ground or contacts are simulated).
namespace UnityEngine
{
    [System.Flags]
    public enum CollisionFlags { None = 0, Sides = 1, CollidedSides = 1, Above = 2, CollidedAbove = 2, Below = 4, CollidedBelow = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        // No ground is simulated: grounded unless the host says otherwise.
        public bool isGrounded { get; set; } = true;
        [field: System.NonSerialized] public Vector3 velocity { get; private set; }

        // The capsule stays upright whatever the transform's rotation.
        internal override Bounds ShapeBounds() =>
            CapsuleCollider.CapsuleBounds(transform.TransformPoint(center), radius, height, 1, Abs(transform.lossyScale), new Quaternion(0f, 0f, 0f, 1f));

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
            transform.position = transform.position + motion;
            float dt = Time.deltaTime;
            velocity = dt > 0f ? motion / dt : Vector3.zero;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    // What OnControllerColliderHit receives (no contacts are simulated, so nothing sends it here).
    public class ControllerColliderHit
    {
        public CharacterController controller { get; }
        public Collider collider { get; }
        public Vector3 normal { get; }
        public Vector3 moveDirection { get; }
    }
}
