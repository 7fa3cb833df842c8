// Stand-in for UnityEngine.AI.NavMeshAgent (plain: no nav mesh; moves its transform straight toward its destination at its speed each frame, facing the way it moves).
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        [System.NonSerialized] Vector3 _destination;
        [System.NonSerialized] bool hasDestination;

        public float speed { get; set; } = 3.5f;
        public bool isStopped { get; set; }
        [field: System.NonSerialized] public Vector3 velocity { get; set; }

        // Setting a destination needs an enabled agent on an active object, as in the engine.
        public Vector3 destination
        {
            get => hasDestination ? _destination : transform.position;
            set { if (enabled && gameObject.activeInHierarchy) { _destination = value; hasDestination = true; } }
        }

        public Vector3 pathEndPosition => hasDestination ? _destination : transform.position;

        protected internal override void EngineUpdate()
        {
            float dt = Time.deltaTime;
            Vector3 pos = transform.position, to = _destination - pos;
            float step = System.Math.Min(speed * dt, to.magnitude);
            if (!hasDestination || isStopped || step <= 0f) { velocity = Vector3.zero; return; }
            Vector3 move = to.normalized * step;
            transform.position = pos + move;
            velocity = move / dt;
            Vector3 flat = new Vector3(move.x, 0f, move.z);
            if (flat.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}
