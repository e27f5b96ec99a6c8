// Stand-in for Unity's physics (UnityEngine), plain: axis-aligned box colliders, a CharacterController that
// stops at solid boxes and sends its hit and trigger messages, rays, sphere overlaps and falling rigidbodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center, size = Vector3.one;

        internal bool Overlaps(Collider other, Vector3 at)
        {
            // Size and center are used as given, ignoring the transform's scale and rotation, as
            // Raycast and OverlapSphereNonAlloc below also do, where Unity's box collider scales
            // and turns with its object.
            Vector3 d = at + center - other.transform.position - other.center;
            for (int i = 0; i < 3; i++)
                if (System.Math.Abs(d[i]) >= (size[i] + other.size[i]) / 2) return false;
            return true;
        }
    }

    public class BoxCollider : Collider { }

    public class ControllerColliderHit
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class CharacterController : Collider
    {
        HashSet<Collider> inside = new HashSet<Collider>();

        /// <summary>Moves unless it would overlap a solid collider; each solid one it touches gets the hit.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 to = transform.position + motion;
            bool blocked = false;
            foreach (Collider c in Physics.Colliders().Where(c => c != this && !c.isTrigger && Overlaps(c, to)))
            {
                blocked = true;
                gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
            }
            // A blocked move leaves the position unchanged, where Unity moves as far as it can and
            // slides along the surface.
            if (!blocked) transform.position = to;
            foreach (Collider c in Physics.Colliders().Where(c => c.isTrigger).ToArray())
            {
                // Leaving a trigger only drops it from inside, with no OnTriggerExit sent as Unity
                // would.
                if (!Overlaps(c, transform.position)) inside.Remove(c);
                else if (inside.Add(c))
                {
                    c.gameObject.SendMessage("OnTriggerEnter", this);
                    gameObject.SendMessage("OnTriggerEnter", c);
                }
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static IEnumerable<Collider> Colliders()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.MaxValue); }

        /// <summary>The nearest solid box the ray enters; a box it starts in is passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders().Where(c => !c.isTrigger))
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float min = c.transform.position[i] + c.center[i] - c.size[i] / 2, max = min + c.size[i];
                    if (System.Math.Abs(d[i]) < 1e-8f)
                    {
                        if (origin[i] < min || origin[i] > max) near = far + 1;
                        continue;
                    }
                    float a = (min - origin[i]) / d[i], b = (max - origin[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(a, b));
                    far = System.Math.Min(far, System.Math.Max(a, b));
                }
                if (near > 0 && near <= far && near <= hit.distance)
                    hit = new RaycastHit { collider = c, point = origin + d * near, distance = near };
            }
            return hit.collider != null;
        }

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results)
        {
            int count = 0;
            foreach (Collider c in Colliders())
            {
                Vector3 p = c.transform.position + c.center, closest = position;
                for (int i = 0; i < 3; i++) closest[i] = Mathf.Clamp(position[i], p[i] - c.size[i] / 2, p[i] + c.size[i] / 2);
                if (count < results.Length && (closest - position).magnitude <= radius) results[count++] = c;
            }
            return count;
        }
    }

    /// <summary>Falls with gravity unless kinematic, and stops on a solid collider.</summary>
    public class Rigidbody : MonoBehaviour
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic;
        public float mass = 1;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * 0.02f; }

        /// <summary>
        /// Runs each frame, not on the fixed step, and angularVelocity never turns the object,
        /// where Unity's rigidbody rotates by it.
        /// </summary>
        void Update()
        {
            if (isKinematic) return;
            velocity += Physics.gravity * Time.deltaTime;
            Vector3 step = velocity * Time.deltaTime;
            RaycastHit hit;
            if (step.magnitude > 0 && Physics.Raycast(position, step, out hit, step.magnitude))
            {
                position = hit.point - step.normalized * 0.001f;
                velocity = Vector3.zero;
            }
            else position += step;
        }
    }
}
