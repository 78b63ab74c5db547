// Stand-in for Unity: simple physics. Sphere and box colliders (boxes axis-aligned), raycasts,
// rigidbodies moved in fixed steps, collision messages for overlapping colliders, CharacterController.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
        internal Vector3 Scale { get { var s = transform.localScale; for (var p = transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale); return s; } }
        internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal) { distance = 0; normal = Vector3.zero; return false; }
        internal virtual Vector3 Closest(Vector3 p) => transform.position;
        internal virtual bool Overlaps(Collider other) => false;
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal Vector3 Center => transform.TransformPoint(center);
        internal float Radius { get { var s = Scale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        internal override Vector3 Closest(Vector3 p) { var d = p - Center; return d.magnitude <= Radius ? p : Center + d.normalized * Radius; }
        internal override bool Overlaps(Collider other) => Vector3.Distance(other.Closest(Center), Center) <= Radius;
        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 oc = ray.origin - Center;
            float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - Radius * Radius, disc = b * b - c;
            distance = -b - Mathf.Sqrt(Mathf.Max(disc, 0));
            // A ray that starts inside the sphere hits here at distance 0, while Unity's raycasts
            // do not detect a collider that holds the ray's origin.
            if (distance < 0) distance = 0;
            normal = (ray.GetPoint(distance) - Center).normalized;
            return disc >= 0 && -b + Mathf.Sqrt(disc) >= 0;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 Min => transform.TransformPoint(center) - Half;
        internal Vector3 Max => transform.TransformPoint(center) + Half;
        Vector3 Half { get { var s = Vector3.Scale(size, Scale); return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f; } }
        internal override Vector3 Closest(Vector3 p) => new Vector3(Mathf.Clamp(p.x, Min.x, Max.x), Mathf.Clamp(p.y, Min.y, Max.y), Mathf.Clamp(p.z, Min.z, Max.z));
        internal override bool Overlaps(Collider other) =>
            other is BoxCollider b ? Min.x <= b.Max.x && b.Min.x <= Max.x && Min.y <= b.Max.y && b.Min.y <= Max.y && Min.z <= b.Max.z && b.Min.z <= Max.z
                                   : other.Overlaps(this);
        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            normal = Vector3.zero;
            Vector3 min = Min, max = Max;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z, d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) { distance = 0; return false; } continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (Mathf.Min(t1, t2) > near)
                {
                    near = Mathf.Min(t1, t2);
                    normal = new Vector3(i == 0 ? -Mathf.Sign(d) : 0, i == 1 ? -Mathf.Sign(d) : 0, i == 2 ? -Mathf.Sign(d) : 0);
                }
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            // As with the sphere, an origin inside the box gives a hit at distance 0, which
            // Unity's raycasts would not report.
            distance = Mathf.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody ? rigidbody.transform : collider ? collider.transform : null;
    }

    public sealed class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic, freezeRotation;
        internal Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;
        public void AddRelativeForce(float x, float y, float z) => AddForce(transform.TransformDirection(new Vector3(x, y, z)));
        /// <summary>
        /// The position is ignored, so no spin is added, unlike Unity, which also applies the
        /// torque that the off-centre force causes.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);

        internal void Move(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            force = Vector3.zero;
            transform.position += velocity * dt;
            if (!freezeRotation && angularVelocity.magnitude > 0)
                transform.rotation = Quaternion.Euler(angularVelocity * (dt * 180 / Mathf.PI)) * transform.rotation;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        // Without a mask, every layer but Ignore Raycast (2), as Unity's default.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) => Raycast(origin, direction, out hitInfo, distance, ~4);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray.origin, ray.direction, out hitInfo, distance, ~4);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            var ray = new Ray(origin, direction);
            hitInfo = default;
            bool found = false;
            foreach (var c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Intersect(ray, out float d, out Vector3 n) && d <= distance && (!found || d < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d), normal = n, distance = d };
                    found = true;
                }
            return found;
        }

        // One fixed step: rigidbodies move, then each pair of overlapping colliders, one side with a
        // Rigidbody, gets OnCollisionEnter the step they meet and OnCollisionStay while they touch.
        internal static void Step(float dt)
        {
            foreach (var r in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r).ToList()) r.Move(dt);
            var cs = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // As in Unity, only a pair with a moving (non-kinematic) body collides.
                    if ((!ra || ra.isKinematic) && (!rb || rb.isKinematic) || (ra && ra == rb) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
                    if (a) a.gameObject.SendMessage(message, new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                    if (b) b.gameObject.SendMessage(message, new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
                }
            // Pairs that no longer overlap are dropped without any message, where Unity would send
            // OnCollisionExit to both objects.
            touching.Clear();
            touching.UnionWith(now);
        }
        internal static void Clear() => touching.Clear();
    }

    // Moves its transform; grounded after a move that did not go up.
    public sealed class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// The full motion is applied with no collision, unlike Unity, which stops the controller
        /// at colliders and slides it along them. This class also keeps the base Intersect and
        /// Overlaps, so raycasts and collision steps never hit it. Unity's controller is a capsule
        /// that both of these detect.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            isGrounded = motion.y <= 0;
        }
    }
}
