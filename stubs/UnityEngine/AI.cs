// Stand-in for the Unity engine (UnityEngine.AI): a NavMeshAgent that walks its transform in a straight line to its
// destination (no NavMesh here), an obstacle that does nothing and a NavMesh whose raycasts hit nothing.
namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        private Vector3 m_Destination;
        private bool m_HasDestination;

        public Vector3 destination
        {
            get { return m_HasDestination ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        public float stoppingDistance { get; set; }
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float radius { get; set; } = 0.5f;
        public int avoidancePriority { get; set; } = 50;

        // Straight-line distance to the destination; 0 once the agent has stopped within stoppingDistance.
        public float remainingDistance
        {
            get
            {
                if (!m_HasDestination)
                {
                    return 0f;
                }
                float d = Vector3.Distance(transform.position, m_Destination);
                return d <= StopWithin() ? 0f : d;
            }
        }

        // Paths are straight lines, known at once.
        public bool pathPending { get { return false; } }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasDestination = true;
            return true;
        }

        private float StopWithin()
        {
            return stoppingDistance > 0.001f ? stoppingDistance : 0.001f;
        }

        // Each frame: a step of speed * deltaTime toward the destination, facing the way it walks.
        internal override void EngineUpdate()
        {
            if (!m_HasDestination)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = m_Destination - pos;
            float d = to.magnitude;
            if (d <= StopWithin())
            {
                return;
            }
            float step = speed * Time.deltaTime;
            transform.position = step >= d ? m_Destination : pos + to / d * step;
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (flat.sqrMagnitude > 1E-06f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
    }

    public struct NavMeshHit
    {
        public int mask { get; set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = default(NavMeshHit);
            return false;
        }
    }
}
