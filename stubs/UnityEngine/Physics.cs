// Stand-in for the Unity engine (UnityEngine): plain physics. A Rigidbody that is not kinematic moves
// by its velocity each fixed step (gravity is kept, not applied); colliders have axis-aligned bounds
// from their transform and size; Raycast/Linecast test those bounds; overlapping colliders send
// OnTriggerEnter/Stay/Exit or OnCollisionEnter/Stay/Exit; a SpringJoint pulls its connected body.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Physics.Step, run once per fixed step, first lets each SpringJoint pull its connected body
    /// and moves each non-kinematic Rigidbody by its velocity. It then checks every pair of enabled
    /// colliders that have at least one body between them and do not share one, looking for
    /// overlapping world boxes. The pairs that touched on the last step decide whether each pair
    /// gets Enter, Stay or Exit. Raycast and Linecast return the nearest box hit within the given
    /// distance and layer mask.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1;
        public RigidbodyInterpolation interpolation;
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += f * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += f * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                default: velocity += f; break;
            }
        }
        /// <summary>
        /// Torque is scaled here by mass alone, and Step moves only position. Unity scales torque
        /// by the inertia tensor and turns the body.
        /// </summary>
        public void AddTorque(Vector3 t) { if (!isKinematic) angularVelocity += t * (Time.fixedDeltaTime / mass); }
        public Vector3 GetPointVelocity(Vector3 p) { return velocity + Vector3.Cross(angularVelocity, p - transform.position); }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds o)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }
        // Slab test: distance along the ray to the box, or -1.
        internal float RayDistance(Vector3 o, Vector3 d)
        {
            float tmin = 0, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return -1; continue; }
                float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
                if (a > b) { float s = a; a = b; b = s; }
                tmin = Math.Max(tmin, a); tmax = Math.Min(tmax, b);
                if (tmin > tmax) return -1;
            }
            return tmin;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center;
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        // The world box around the collider's local box, turned and scaled by its transform.
        public Bounds bounds
        {
            get
            {
                Vector3 e = LocalSize * 0.5f, lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
                    lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                    hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalSize { get { return size; } }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 LocalSize { get { return Vector3.one * (radius * 2); } }
    }
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        public int direction = 1;
        internal override Vector3 LocalSize
        {
            get { Vector3 s = Vector3.one * (radius * 2); s[direction] = Math.Max(height, radius * 2); return s; }
        }
    }

    public class SpringJoint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public float spring = 10, damper = 0.2f;
        internal override void Remap(Func<object, object> map) { connectedBody = (Rigidbody)map(connectedBody); }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public class ContactPoint { public Vector3 point, normal; }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class LayerMask
    {
        public static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string n) { return names.IndexOf(n); }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Reset() { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in World.Active<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // The ray tests only the box around each collider, so spheres and capsules are hit
                // as boxes. A ray that starts inside a box hits it at distance 0, whereas Unity
                // tests the real shape and skips colliders that contain the origin.
                float t = c.bounds.RayDistance(origin, d);
                if (t < 0 || t > best) continue;
                best = t; found = true;
                // The normal is the reversed ray direction, not the surface normal that Unity
                // reports.
                hit.collider = c; hit.distance = t; hit.point = origin + d * t; hit.normal = -d;
            }
            return found;
        }
        public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
        {
            return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
        }

        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = World.Active<Rigidbody>();
            foreach (SpringJoint j in World.Active<SpringJoint>())
            {
                Rigidbody b = j.connectedBody;
                if (b == null || b.isKinematic) continue;
                Vector3 pull = j.transform.TransformPoint(j.anchor) - b.transform.position;
                // Only the connected body is pulled here, whereas Unity's spring acts on both
                // bodies.
                b.velocity += (pull * j.spring - b.velocity * j.damper) * (dt / b.mass);
            }
            foreach (Rigidbody r in bodies)
                if (!r.isKinematic) r.transform.position += r.velocity * dt;
            Contacts();
        }

        static void Contacts()
        {
            List<Collider> all = World.Active<Collider>().FindAll(c => c.enabled);
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int k = i + 1; k < all.Count; k++)
                {
                    Collider a = all[i], b = all[k];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    // Overlapping bodies are only reported and never pushed apart, unlike Unity,
                    // which resolves non-trigger contacts.
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    KeyValuePair<Collider, Collider> p = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(p);
                    Send(a, b, touching.Contains(p) ? "Stay" : "Enter");
                }
            foreach (KeyValuePair<Collider, Collider> p in touching)
                if (!now.Contains(p) && !p.Key.IsGone && !p.Value.IsGone) Send(p.Key, p.Value, "Exit");
            touching = now;
        }
        static void Send(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }
        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            object arg = other;
            if (!trigger)
            {
                Rigidbody ro = other.attachedRigidbody, rs = self.attachedRigidbody;
                Vector3 rel = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero);
                // The single contact point is the other collider's box center with a zero normal,
                // not Unity's real contact.
                arg = new Collision { collider = other, relativeVelocity = rel, contacts = new[] { new ContactPoint { point = other.bounds.center } } };
            }
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase;
            self.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject)
                body.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
