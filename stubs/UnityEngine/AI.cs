// Stands in for the engine's NavMeshAgent: no navigation mesh here, the agent moves its object
// straight toward its destination at `speed` units per second, facing its way, from its own Update.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        private Vector3 target;
        private bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        private void Update()
        {
            if (!hasPath)
            {
                return;
            }
            Vector3 to = target - transform.position;
            float step = speed * Time.deltaTime;
            if (to.magnitude <= step)
            {
                transform.position = target;
                hasPath = false;
                return;
            }
            Vector3 way = to.normalized;
            transform.position += way * step;
            Vector3 flat = new Vector3(way.x, 0f, way.z);
            if (flat.sqrMagnitude > 1e-8f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }
    }
}
