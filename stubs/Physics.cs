// Stand-in for the Unity engine's physics and navigation (UnityEngine): box-shaped colliders,
// Rigidbody, Physics.Raycast, and a NavMeshAgent that walks straight to its destination.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;

        internal bool Overlaps(Collider other) =>
            Enumerable.Range(0, 3).All(i => min[i] < other.max[i] && other.min[i] < max[i]);

        /// <summary>
        /// How far along the ray it is entered: infinity where the ray misses it or starts inside it.
        /// </summary>
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            float enter = 0, exit = float.PositiveInfinity;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= origin[i] > min[i] && origin[i] < max[i];
                if (direction[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return float.PositiveInfinity;
                    continue;
                }
                float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(a, b));
                exit = Math.Min(exit, Math.Max(a, b));
            }
            return inside || enter > exit ? float.PositiveInfinity : enter;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled, non-trigger collider along the ray, skipping any that holds the origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            var hits = Host.Colliders().Where(c => !c.isTrigger).Select(c => (collider: c, distance: c.Entry(origin, direction)));
            hitInfo = new RaycastHit { collider = hits.Where(h => !float.IsInfinity(h.distance)).OrderBy(h => h.distance).FirstOrDefault().collider };
            return hitInfo.collider;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}
