// Stand-in for the Unity engine's physics: bodies, box colliders and line and ray casts. Not the
// engine: nothing is simulated; forces change a body's velocity at once and casts test boxes.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        // Torque uses mass in place of an inertia tensor.
        Vector3 Change(Vector3 push, ForceMode mode)
        {
            if (isKinematic) return new Vector3(0, 0, 0);
            switch (mode)
            {
                case ForceMode.Force: return push * Time.deltaTime / mass;
                case ForceMode.Acceleration: return push * Time.deltaTime;
                case ForceMode.Impulse: return push / mass;
                default: return push;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);

        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            AddForce(transform.rotation * new Vector3(x, y, z), mode);

        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            angularVelocity += Change(new Vector3(x, y, z), mode);

        public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
            angularVelocity += Change(transform.rotation * new Vector3(x, y, z), mode);
    }

    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collider2D : Behaviour { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask) =>
            Cast(start, end - start, 1, layerMask, out hit);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Cast(origin, direction.normalized, float.PositiveInfinity, -1, out hit);

        // The nearest enabled box in the mask that the line from origin along direction, up to
        // length times direction, enters; a box that the line starts inside is not hit.
        static bool Cast(Vector3 origin, Vector3 direction, float length, int layerMask, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Engine.All<BoxCollider>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 centre = box.transform.position + box.center;
                float enter = Entry(origin, direction, centre - box.size / 2, centre + box.size / 2);
                if (enter >= 0 && enter <= length && enter < nearest)
                {
                    nearest = enter;
                    Vector3 point = origin + direction * enter;
                    hit = new RaycastHit { collider = box, point = point, distance = (point - origin).magnitude };
                }
            }
            return hit.collider != null;
        }

        // Where the line enters the box, in multiples of direction; -1 where it misses or starts inside.
        static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            return enter >= 0 && enter <= leave ? enter : -1;
        }
    }
}
