// Stand-in for the Unity engine: a plain physics step. Not the engine's code. Colliders are axis-aligned
// boxes (rotation and scale are not applied); a body is moved by gravity, forces and its velocity, is
// pushed out of the solid boxes that it moves into, and collision and trigger messages are sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        internal Vector3 force;

        /// <summary>A force on a body of mass 1, applied in the next physics step.</summary>
        public void AddForce(Vector3 force) => this.force += force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Min => transform.position;
        internal virtual Vector3 Max => transform.position;

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Min => transform.position + center - size * 0.5f;
        internal override Vector3 Max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        private static List<Collider> Colliders() => PlayerLoop.ActiveComponents().OfType<Collider>().ToList();

        /// <summary>The nearest collider on the mask's layers that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 d = direction * (1 / direction.magnitude);
            float best = maxDistance;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float near = 0, far = best;
                Vector3 min = c.Min, max = c.Max;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Axis(origin, i), v = Axis(d, i), lo = Axis(min, i), hi = Axis(max, i);
                    if (v == 0) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || near == 0 && Inside(origin, min, max)) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }

        internal static void Step()
        {
            var colliders = Colliders();
            var body = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
            var touching = new HashSet<(Collider, Collider)>();
            foreach (var rb in body.Values.Where(rb => rb != null).Distinct().ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * Time.fixedDeltaTime;
                rb.velocity += rb.force * Time.fixedDeltaTime;
                rb.force = Vector3.zero;
                rb.transform.position += rb.velocity * Time.fixedDeltaTime;

                foreach (var a in colliders.Where(c => !c.isTrigger && body[c] == rb))
                    foreach (var b in colliders.Where(c => !c.isTrigger && body[c] != rb))
                        if (PushOut(rb, a, b)) touching.Add((a, b));
            }
            foreach (var (a, b) in touching.Except(contacts).ToList())
            {
                PlayerLoop.SendAll(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                PlayerLoop.SendAll(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
            }
            contacts = touching;

            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = body[a], rb = body[b];
                    if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && ra != rb && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach (var p in now) Message(p, overlaps.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in overlaps.Except(now).ToList()) Message(p, "OnTriggerExit");
            overlaps = now;
        }

        private static void Message((Collider a, Collider b) p, string message)
        {
            PlayerLoop.SendAll(p.a.gameObject, message, p.b);
            PlayerLoop.SendAll(p.b.gameObject, message, p.a);
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>Moves the body out of b along the axis of least depth and stops its motion into b.</summary>
        private static bool PushOut(Rigidbody rb, Collider a, Collider b)
        {
            if (!Overlap(a, b)) return false;
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            int axis = 0;
            float depth = float.MaxValue, sign = 0;
            for (int i = 0; i < 3; i++)
            {
                float up = Axis(bmax, i) - Axis(amin, i), down = Axis(amax, i) - Axis(bmin, i);
                if (up < depth) { depth = up; axis = i; sign = 1; }
                if (down < depth) { depth = down; axis = i; sign = -1; }
            }
            Vector3 push = Vector3.zero, v = rb.velocity;
            if (axis == 0) { push.x = sign * depth; if (v.x * sign < 0) v.x = 0; }
            if (axis == 1) { push.y = sign * depth; if (v.y * sign < 0) v.y = 0; }
            if (axis == 2) { push.z = sign * depth; if (v.z * sign < 0) v.z = 0; }
            rb.transform.position += push;
            rb.velocity = v;
            return true;
        }

        private static bool Inside(Vector3 p, Vector3 min, Vector3 max) =>
            p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

        private static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }
}
