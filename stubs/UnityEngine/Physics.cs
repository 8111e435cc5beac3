// Stand-in for the Unity engine, which can't run here: sphere colliders, rays, contacts and the
// Rigidbody that the host moves each frame.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool freezeRotation;
        public float angularDrag = 0.05f;
        public float mass = 1;
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active collider that the ray meets within maxDistance, skipping those that
        /// hold its origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            direction.Normalize();
            var nearest = maxDistance;
            foreach (var sphere in Object.FindObjectsOfType<SphereCollider>())
            {
                var fromCentre = origin - sphere.transform.position;
                var beyond = fromCentre.sqrMagnitude - sphere.radius * sphere.radius;
                var along = Vector3.Dot(fromCentre, direction);
                var discriminant = along * along - beyond;
                if (beyond <= 0 || discriminant < 0)
                {
                    continue;
                }
                var distance = -along - (float)Math.Sqrt(discriminant);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = sphere;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
