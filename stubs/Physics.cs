// Stand-in for Unity's physics (Rigidbody, Collider, BoxCollider, Physics.Raycast): bodies move by
// force, velocity and drag once a frame; box colliders send OnTriggerEnter and OnTriggerStay when
// they belong to different rigidbodies, as in Unity; rays hit the colliders' world boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float mass = 1f;
        public bool isKinematic;
        [NonSerialized] Vector3 force;

        public void AddForce(Vector3 f) => force += f;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += force / mass * dt;
                velocity *= Mathf.Clamp01(1f - drag * dt);
                transform.position += velocity * dt;
            }
            force = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);

        internal Rigidbody Body()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var rb = t.GetComponent<Rigidbody>();
                if (rb != null) return rb;
            }
            return null;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return (min, max);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => Engine.Objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

        internal static void Step(float dt)
        {
            foreach (var rb in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                if (!rb.destroyed) rb.Step(dt);

            var colliders = Live().Select(c => (c, body: c.Body(), box: c.Bounds())).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i]; var b = colliders[j];
                    if (a.body == b.body || !(a.c.isTrigger || b.c.isTrigger) || !Overlap(a.box, b.box)) continue;
                    now.Add((a.c, b.c));
                }
            foreach (var pair in now)
            {
                string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
                foreach (var c in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList()) if (c.isActiveAndEnabled) Engine.Send(c, message, pair.Item2);
                if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
                foreach (var c in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList()) if (c.isActiveAndEnabled) Engine.Send(c, message, pair.Item1);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Live())
            {
                var (min, max) = c.Bounds();
                float tMin = 0, tMax = best;
                Vector3 normal = Vector3.zero;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(min, axis), hi = Get(max, axis);
                    if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    float sign = -1;
                    if (t1 > t2) { (t1, t2) = (t2, t1); sign = 1; }
                    if (t1 > tMin) { tMin = t1; normal = Axis(axis, sign); }
                    tMax = Math.Min(tMax, t2);
                    miss = tMin > tMax;
                }
                if (miss) continue;
                found = true;
                best = tMin;
                hit = new RaycastHit { point = ray.origin + ray.direction * tMin, normal = normal, collider = c, distance = tMin };
            }
            return found;
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        static Vector3 Axis(int axis, float sign) => axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
    }
}
