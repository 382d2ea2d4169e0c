// Stand-in for the Unity engine (UnityEngine): rigidbodies, box colliders, cameras and raycasts.
// There is no collision detection: the host declares contacts (BeginContact/EndContact), and the
// scripts get Enter, Stay every step and Exit, or the trigger forms. A body in contact with a
// collider that has no moving rigidbody cannot move into it and comes to rest. A disabled collider
// or an inactive object ends its contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        internal Vector3 pendingForce;

        /// <summary>A force for the next physics step, on a body of mass 1.</summary>
        public void AddForce(Vector3 force) { pendingForce = pendingForce + force; }

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

        /// <summary>
        /// Reports sleep as soon as both squared speeds drop under 1e-4, with no settling delay,
        /// whereas Unity lets a body sleep only after it has stayed below its sleep threshold for a
        /// while.
        /// </summary>
        public bool IsSleeping() { return velocity.sqrMagnitude < 1e-4f && angularVelocity.sqrMagnitude < 1e-4f; }

        internal bool Moving { get { return !isKinematic; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }

        internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }

        internal virtual Vector3 ClosestPoint(Vector3 p) { return transform.position; }
    }

    /// <summary>An axis-aligned box: center and size in local units, scaled by the object's scale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box keeps its world axes whatever the object's rotation, unlike Unity, where a
        /// BoxCollider turns with its transform.
        /// </summary>
        internal override bool Raycast(Ray ray, out float distance)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) / 2f;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) };
            float[] hi = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            if (tMax < Math.Max(tMin, 0))
            {
                return false;
            }
            distance = Math.Max(tMin, 0);
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) / 2f;
            return new Vector3(Clamp(p.x, c.x, half.x), Clamp(p.y, c.y, half.y), Clamp(p.z, c.z, half.z));
        }

        private static float Clamp(float v, float c, float half)
        {
            return Math.Min(Math.Max(v, c - Math.Abs(half)), c + Math.Abs(half));
        }
    }

    /// <summary>
    /// Carries only the other collider and the relative velocity; Unity's Collision also gives
    /// contact points and the impulse.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Only collider is filled in this stub; Unity's RaycastHit also carries point, normal and
        /// distance.
        /// </summary>
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        private static readonly List<Tuple<Collider, Collider>> contacts = new List<Tuple<Collider, Collider>>();

        /// <summary>The nearest enabled collider of an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in PlayerLoop.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
            {
                float d;
                if (c.enabled && c.Raycast(ray, out d) && d <= best)
                {
                    best = d;
                    hit = new RaycastHit { collider = c };
                    found = true;
                }
            }
            return found;
        }

        /// <summary>The host's call: a and b start touching now.</summary>
        public static void BeginContact(Collider a, Collider b)
        {
            if (contacts.Any(p => p.Item1 == a && p.Item2 == b))
            {
                return;
            }
            contacts.Add(Tuple.Create(a, b));
            Notify(a, b, "Enter");
            Settle(a, b);
        }

        /// <summary>The host's call: a and b stop touching now.</summary>
        public static void EndContact(Collider a, Collider b)
        {
            if (contacts.RemoveAll(p => (p.Item1 == a && p.Item2 == b) || (p.Item1 == b && p.Item2 == a)) > 0)
            {
                Notify(a, b, "Exit");
            }
        }

        internal static void Simulate(float dt)
        {
            contacts.RemoveAll(p => !p.Item1 || !p.Item2 || !p.Item1.enabled || !p.Item2.enabled || !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy);
            foreach (Rigidbody rb in PlayerLoop.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
            {
                if (rb.isKinematic)
                {
                    rb.pendingForce = Vector3.zero;
                    continue;
                }
                rb.velocity = rb.velocity + (rb.useGravity ? gravity : Vector3.zero) * dt + rb.pendingForce * dt;
                rb.pendingForce = Vector3.zero;
                foreach (Tuple<Collider, Collider> p in contacts.ToList())
                {
                    Settle(p.Item1, p.Item2);
                }
                rb.transform.position = rb.transform.position + rb.velocity * dt;
                Vector3 turn = rb.angularVelocity * (dt / Mathf.Deg2Rad);
                rb.transform.rotation = Quaternion.Euler(rb.transform.rotation.eulerAngles + turn);
            }
            foreach (Tuple<Collider, Collider> p in contacts.ToList())
            {
                Notify(p.Item1, p.Item2, "Stay");
            }
        }

        /// <summary>A moving body touching a solid collider that has no moving body stops when it moves into the solid's surface.</summary>
        private static void Settle(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                return;
            }
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool aMoves = ra != null && ra.Moving, bMoves = rb != null && rb.Moving;
            if (aMoves && !bMoves)
            {
                StopAgainst(ra, a, b);
            }
            else if (bMoves && !aMoves)
            {
                StopAgainst(rb, b, a);
            }
        }

        private static void StopAgainst(Rigidbody body, Collider self, Collider solid)
        {
            Vector3 toSolid = solid.ClosestPoint(self.transform.position) - self.transform.position;
            if (Vector3.Dot(body.velocity, toSolid) >= 0 || body.velocity.sqrMagnitude < 1e-4f)
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
            }
        }

        private static void Notify(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTrigger" + phase, b);
                Send(b, "OnTrigger" + phase, a);
                return;
            }
            Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero;
            Vector3 vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
            Send(a, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = vb - va });
            Send(b, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = va - vb });
        }

        private static void Send(Collider self, string message, object arg)
        {
            List<GameObject> receivers = new List<GameObject> { self.gameObject };
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject)
            {
                receivers.Add(rb.gameObject);
            }
            foreach (GameObject go in receivers)
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                {
                    if (mb.isActiveAndEnabled)
                    {
                        PlayerLoop.Call(mb, message, arg);
                    }
                }
            }
        }
    }

    /// <summary>An orthographic camera looking along +z; the screen maps onto its view rectangle.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            // Checks only that the object is active and tagged MainCamera, not that the Camera
            // component is enabled, unlike Unity, which skips disabled cameras.
            get { return PlayerLoop.AllObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        private float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }
}
