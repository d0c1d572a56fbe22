// Stand-in for the Unity engine (UnityEngine.AI): NavMeshAgent moving in a straight line toward its destination (no navmesh).
namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest, simPos, vel;
        bool moving;

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }

        public Vector3 destination { get { return dest; } set { SetDestination(value); } }
        public Vector3 velocity { get { return vel; } set { vel = value; } }
        public bool hasPath { get { return moving; } }
        public bool pathPending { get { return false; } }
        public bool isPathStale { get { return false; } }
        public float remainingDistance { get { return moving ? Vector3.Distance(Current(), dest) : 0f; } }

        Vector3 Current() { return updatePosition ? transform.position : simPos; }

        public bool SetDestination(Vector3 target)
        {
            if (!moving || updatePosition) simPos = transform.position;
            dest = target;
            moving = true;
            return true;
        }

        public void Warp(Vector3 newPosition) { transform.position = newPosition; simPos = newPosition; }

        public void ResetPath() { moving = false; vel = Vector3.zero; }

        internal void Move(float dt)
        {
            if (!enabledField || !go.activeInHierarchy || isStopped || !moving) { vel = Vector3.zero; return; }
            Vector3 pos = Current();
            Vector3 to = dest - pos;
            // Moves at full speed along a straight line and ignores acceleration; Unity follows a
            // navmesh path and speeds up gradually.
            float dist = to.magnitude, step = speed * dt;
            Vector3 next;
            if (dist <= stoppingDistance) next = pos;
            else if (dist <= step) next = dest;
            else next = pos + to / dist * step;
            bool arrived = dist <= stoppingDistance || dist <= step;
            vel = (next - pos) / dt;
            simPos = next;
            if (updatePosition) transform.position = next;
            Vector3 flat = new Vector3(to.x, 0, to.z);
            // Rotation snaps to the travel direction; angularSpeed is unused, unlike Unity, which
            // turns at that rate.
            if (updateRotation && next != pos && flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
            if (arrived) moving = false;
        }
    }
}
