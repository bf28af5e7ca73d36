// Stands in for the engine's 3D physics: Rigidbody, colliders as world-aligned boxes and
// spheres, ray, sphere-cast and overlap queries, layer masks, and the fixed-step simulation
// that moves bodies and sends trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        Vector3 m_Velocity;
        Vector3 m_Force;
        bool m_Sleeping;

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; m_Sleeping = false; }
        }

        public void Sleep()
        {
            m_Sleeping = true;
            m_Velocity = Vector3.zero;
            m_Force = Vector3.zero;
        }

        public void AddForce(Vector3 force)
        {
            m_Force += force;
            m_Sleeping = false;
        }

        // Falls off linearly to nothing at the radius (full force everywhere when radius is 0);
        // the push comes from a point lowered by upwardsModifier, which lifts what it throws.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f)
        {
            Vector3 pos = transform.position;
            float dist = Vector3.Distance(pos, explosionPosition);
            if (explosionRadius > 0f && dist > explosionRadius)
            {
                return;
            }
            float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            Vector3 from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            Vector3 dir = (pos - from).normalized;
            AddForce(dir * (explosionForce * scale));
        }

        internal void Step(float dt)
        {
            if (isKinematic || m_Sleeping)
            {
                m_Force = Vector3.zero;
                return;
            }
            Vector3 v = m_Velocity + m_Force * (dt / (mass > 0f ? mass : 1f));
            m_Force = Vector3.zero;
            if (useGravity)
            {
                v += Physics.gravity * dt;
            }
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            m_Velocity = v;
            if (v != Vector3.zero)
            {
                transform.position += v * dt;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        // The world-aligned shape: centre, half extents, and a radius when it is a sphere (else -1).
        internal virtual void GetShape(out Vector3 center, out Vector3 extents, out float radius)
        {
            center = transform.position;
            extents = Vector3.zero;
            radius = -1f;
        }

        internal Vector3 LossyScale()
        {
            Vector3 s = Vector3.one;
            for (Transform t = transform; t != null; t = t.parent)
            {
                Vector3 l = t.localScale;
                s = new Vector3(s.x * Mathf.Abs(l.x), s.y * Mathf.Abs(l.y), s.z * Mathf.Abs(l.z));
            }
            return s;
        }

        internal bool Live
        {
            get { return this != null && enabled && gameObject.activeInHierarchy; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void GetShape(out Vector3 c, out Vector3 extents, out float radius)
        {
            Vector3 s = LossyScale();
            c = transform.TransformPoint(center);
            extents = new Vector3(Mathf.Abs(size.x) * s.x, Mathf.Abs(size.y) * s.y, Mathf.Abs(size.z) * s.z) * 0.5f;
            radius = -1f;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override void GetShape(out Vector3 c, out Vector3 extents, out float r)
        {
            Vector3 s = LossyScale();
            c = transform.TransformPoint(center);
            r = Mathf.Abs(radius) * Mathf.Max(s.x, Mathf.Max(s.y, s.z));
            extents = new Vector3(r, r, r);
        }
    }

    public struct ContactPoint
    {
        internal ContactPoint(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public class Collision
    {
        internal Collision(Collider other, ContactPoint contact)
        {
            collider = other;
            contacts = new ContactPoint[] { contact };
        }

        public Collider collider { get; }
        public ContactPoint[] contacts { get; }

        public GameObject gameObject
        {
            get { return collider != null ? collider.gameObject : null; }
        }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public struct LayerMask
    {
        // Layer names by number: the engine's built-in ones and, from 8, those the scripts use.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "enemy" };

        public int value;

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask m;
            m.value = intVal;
            return m;
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        const int AllLayers = -1;

        internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Shape of each live collider, taken once per query or step.
        struct Shape
        {
            public Collider col;
            public Rigidbody body;
            public Vector3 c;
            public Vector3 e;
            public float r;
        }

        static List<Shape> Gather(bool bodies)
        {
            var list = new List<Shape>();
            foreach (GameObject go in EngineHost.LiveObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Collider col in go.GetComponents<Collider>())
                {
                    if (!col.enabled)
                    {
                        continue;
                    }
                    Shape s = new Shape();
                    s.col = col;
                    col.GetShape(out s.c, out s.e, out s.r);
                    if (bodies)
                    {
                        s.body = col.attachedRigidbody;
                    }
                    list.Add(s);
                }
            }
            return list;
        }

        static bool Passes(Collider col, int layerMask, QueryTriggerInteraction q)
        {
            if (col.isTrigger && q == QueryTriggerInteraction.Ignore)
            {
                return false;
            }
            int layer = col.gameObject.layer;
            return layer >= 0 && layer < 32 && (layerMask & (1 << layer)) != 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, 0f, direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(ray.origin, 0f, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, Mathf.Abs(radius), direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var found = new List<Collider>();
            Shape ball = new Shape();
            ball.c = position;
            ball.r = radius;
            ball.e = new Vector3(radius, radius, radius);
            foreach (Shape s in Gather(false))
            {
                if (Passes(s.col, layerMask, queryTriggerInteraction) && Touch(s, ball, out _, out _, out _))
                {
                    found.Add(s.col);
                }
            }
            return found.ToArray();
        }

        // Nearest hit of a ray (radius 0) or a swept sphere; shapes the start already overlaps
        // are not reported, as in the engine.
        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            hitInfo = new RaycastHit();
            float len = direction.magnitude;
            if (len < 1e-6f || maxDistance < 0f)
            {
                return false;
            }
            Vector3 d = direction / len;
            float best = float.PositiveInfinity;
            foreach (Shape s in Gather(false))
            {
                if (!Passes(s.col, layerMask, q))
                {
                    continue;
                }
                float t;
                Vector3 n;
                bool hit = s.r >= 0f ? RaySphere(origin, d, s.c, s.r + radius, out t, out n) : RayBox(origin, d, s.c, s.e + new Vector3(radius, radius, radius), out t, out n);
                if (hit && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo.collider = s.col;
                    hitInfo.distance = t;
                    hitInfo.normal = n;
                    hitInfo.point = origin + d * t - n * radius;
                }
            }
            return best < float.PositiveInfinity;
        }

        static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t, out Vector3 n)
        {
            t = 0f;
            n = Vector3.zero;
            Vector3 m = o - c;
            float cq = Vector3.Dot(m, m) - r * r;
            if (cq <= 0f)
            {
                return false;
            }
            float b = Vector3.Dot(m, d);
            float disc = b * b - cq;
            if (b > 0f || disc < 0f)
            {
                return false;
            }
            t = -b - Mathf.Sqrt(disc);
            n = (o + d * t - c).normalized;
            return true;
        }

        static bool RayBox(Vector3 o, Vector3 d, Vector3 c, Vector3 e, out float t, out Vector3 n)
        {
            t = 0f;
            n = Vector3.zero;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float lo = At(c, i) - At(e, i);
                float hi = At(c, i) + At(e, i);
                float oi = At(o, i);
                float di = At(d, i);
                if (Mathf.Abs(di) < 1e-9f)
                {
                    if (oi < lo || oi > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - oi) / di;
                float t2 = (hi - oi) / di;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    axis = i;
                }
                tMax = Mathf.Min(tMax, t2);
            }
            if (axis < 0 || tMin < 0f || tMin > tMax)
            {
                return false;
            }
            t = tMin;
            n = Unit(axis, At(d, axis) > 0f ? -1f : 1f);
            return true;
        }

        // Whether two shapes touch; the normal points from b toward a, depth is the overlap.
        static bool Touch(Shape a, Shape b, out Vector3 normal, out Vector3 point, out float depth)
        {
            normal = Vector3.up;
            point = a.c;
            depth = 0f;
            if (a.r >= 0f && b.r >= 0f)
            {
                Vector3 ab = a.c - b.c;
                float dist = ab.magnitude;
                depth = a.r + b.r - dist;
                if (depth < 0f)
                {
                    return false;
                }
                if (dist > 1e-6f)
                {
                    normal = ab / dist;
                }
                point = b.c + normal * b.r;
                return true;
            }
            if (a.r >= 0f || b.r >= 0f)
            {
                bool aBall = a.r >= 0f;
                Shape ball = aBall ? a : b;
                Shape box = aBall ? b : a;
                Vector3 q = Max(box.c - box.e, Min(box.c + box.e, ball.c));
                Vector3 off = ball.c - q;
                float dist = off.magnitude;
                if (dist > ball.r)
                {
                    return false;
                }
                if (dist > 1e-6f)
                {
                    normal = off / dist;
                    depth = ball.r - dist;
                }
                else
                {
                    BoxAxis(ball.c - box.c, box.e + ball.e, out normal, out depth);
                }
                point = q;
                if (!aBall)
                {
                    normal = -normal;
                }
                return true;
            }
            Vector3 delta = a.c - b.c;
            Vector3 lo = Max(a.c - a.e, b.c - b.e);
            Vector3 hi = Min(a.c + a.e, b.c + b.e);
            if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z)
            {
                return false;
            }
            point = (lo + hi) * 0.5f;
            BoxAxis(delta, a.e + b.e, out normal, out depth);
            return true;
        }

        // The axis of least overlap for centres delta apart with summed half extents e.
        static void BoxAxis(Vector3 delta, Vector3 e, out Vector3 normal, out float depth)
        {
            normal = Vector3.zero;
            depth = float.PositiveInfinity;
            int axis = 1;
            for (int i = 0; i < 3; i++)
            {
                float o = At(e, i) - Mathf.Abs(At(delta, i));
                if (o < depth)
                {
                    depth = o;
                    axis = i;
                }
            }
            normal = Unit(axis, At(delta, axis) < 0f ? -1f : 1f);
        }

        static float At(Vector3 v, int i)
        {
            return i == 0 ? v.x : i == 1 ? v.y : v.z;
        }

        static Vector3 Unit(int i, float s)
        {
            return new Vector3(i == 0 ? s : 0f, i == 1 ? s : 0f, i == 2 ? s : 0f);
        }

        static Vector3 Min(Vector3 a, Vector3 b)
        {
            return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z));
        }

        static Vector3 Max(Vector3 a, Vector3 b)
        {
            return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z));
        }

        // Collider pairs touching after the previous step; the flag tells a trigger pair.
        static HashSet<(Collider, Collider, bool)> touching = new HashSet<(Collider, Collider, bool)>();

        public static void Simulate(float dt)
        {
            foreach (GameObject go in EngineHost.LiveObjects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Rigidbody rb in go.GetComponents<Rigidbody>())
                    {
                        rb.Step(dt);
                    }
                }
            }

            List<Shape> shapes = Gather(true);
            var now = new HashSet<(Collider, Collider, bool)>();
            var events = new List<Action>();
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Shape a = shapes[i];
                    Shape b = shapes[j];
                    if (a.body == null && b.body == null || a.body == b.body)
                    {
                        continue;
                    }
                    bool trigger = a.col.isTrigger || b.col.isTrigger;
                    bool aDyn = a.body != null && !a.body.isKinematic;
                    bool bDyn = b.body != null && !b.body.isKinematic;
                    if (!trigger && !aDyn && !bDyn)
                    {
                        continue;
                    }
                    Vector3 n, p;
                    float depth;
                    if (!Touch(a, b, out n, out p, out depth))
                    {
                        continue;
                    }
                    if (!trigger)
                    {
                        Separate(a, b, n, depth, aDyn, bDyn);
                    }
                    var key = (a.col, b.col, trigger);
                    now.Add(key);
                    if (touching.Contains(key) || touching.Contains((b.col, a.col, trigger)))
                    {
                        continue;
                    }
                    if (trigger)
                    {
                        events.Add(() => Tell(a.col, "OnTriggerEnter", b.col));
                        events.Add(() => Tell(b.col, "OnTriggerEnter", a.col));
                    }
                    else
                    {
                        events.Add(() => Tell(a.col, "OnCollisionEnter", new Collision(b.col, new ContactPoint(p, n))));
                        events.Add(() => Tell(b.col, "OnCollisionEnter", new Collision(a.col, new ContactPoint(p, -n))));
                    }
                }
            }
            foreach (var old in touching)
            {
                Collider a = old.Item1;
                Collider b = old.Item2;
                if (old.Item3 && !now.Contains(old) && !now.Contains((b, a, true)) && a.Live && b.Live)
                {
                    events.Add(() => Tell(a, "OnTriggerExit", b));
                    events.Add(() => Tell(b, "OnTriggerExit", a));
                }
            }
            touching = now;
            foreach (Action e in events)
            {
                e();
            }
        }

        // Messages go to the collider's object and, when its body sits on a parent, there too.
        static void Tell(Collider col, string method, object arg)
        {
            if (col == null)
            {
                return;
            }
            EngineHost.Send(col.gameObject, method, arg);
            Rigidbody body = col.attachedRigidbody;
            if (body != null && body.gameObject != col.gameObject)
            {
                EngineHost.Send(body.gameObject, method, arg);
            }
        }

        // Pushes moving bodies out of solid contact and stops their motion into it.
        static void Separate(Shape a, Shape b, Vector3 n, float depth, bool aDyn, bool bDyn)
        {
            float share = aDyn && bDyn ? 0.5f : 1f;
            if (aDyn)
            {
                Push(a.body, n, depth * share);
            }
            if (bDyn)
            {
                Push(b.body, -n, depth * share);
            }
        }

        static void Push(Rigidbody rb, Vector3 n, float depth)
        {
            rb.transform.position += n * depth;
            Vector3 v = rb.velocity;
            float into = Vector3.Dot(v, n);
            if (into < 0f)
            {
                rb.velocity = v - n * into;
            }
        }
    }
}
