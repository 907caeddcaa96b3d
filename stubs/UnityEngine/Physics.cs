// Stand-in for the Unity engine, not the engine: plain physics with gravity, axis-aligned boxes,
// trigger and collision messages, Raycast and IgnoreCollision.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>
        /// A collider that is not a box returns false, so Colliders leaves it out of stepping and
        /// Raycast; in Unity every collider type takes part.
        /// </summary>
        internal virtual bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box ignores rotation and the parent's scale and stays axis-aligned, unlike Unity,
        /// where a box collider turns and scales with its whole hierarchy.
        /// </summary>
        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            var scale = transform.localScale;
            var half = Vector3.Scale(size, scale) / 2;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            var middle = transform.position + Vector3.Scale(center, scale);
            min = middle - half;
            max = middle + half;
            return true;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Transform transform;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static List<(Collider, Collider)> contacts = new List<(Collider, Collider)>();

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        /// <summary>The nearest box hit within maxDistance; boxes that contain the origin are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            var dir = direction.normalized;
            foreach (var collider in Colliders())
            {
                collider.Bounds(out var min, out var max);
                float near = 0, far = maxDistance;
                if (Inside(origin, min, max) || !Slab(origin.x, dir.x, min.x, max.x, ref near, ref far)
                    || !Slab(origin.y, dir.y, min.y, max.y, ref near, ref far) || !Slab(origin.z, dir.z, min.z, max.z, ref near, ref far))
                    continue;
                if (near < nearest)
                {
                    nearest = near;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }

        static bool Inside(Vector3 p, Vector3 min, Vector3 max)
        {
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }

        static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-9f) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is Collider collider && collider.Bounds(out _, out _)) list.Add(collider);
            return list;
        }

        static bool Overlap(Collider a, Collider b, out Vector3 depth)
        {
            a.Bounds(out var aMin, out var aMax);
            b.Bounds(out var bMin, out var bMax);
            depth = new Vector3(
                Math.Min(aMax.x - bMin.x, bMax.x - aMin.x),
                Math.Min(aMax.y - bMin.y, bMax.y - aMin.y),
                Math.Min(aMax.z - bMin.z, bMax.z - aMin.z));
            return depth.x > 0 && depth.y > 0 && depth.z > 0;
        }

        /// <summary>
        /// One step: moves the bodies, sends the messages of contacts that begin, stay and end, then
        /// pushes bodies out of solid boxes.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var go in Engine.objects)
            {
                var body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
                if (body == null) continue;
                // Gravity is fixed here, unlike Unity, where Physics.gravity can be changed.
                if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * dt;
                go.transform.position += body.velocity * dt;
            }
            var colliders = Colliders();
            var now = new List<(Collider, Collider)>();
            // Any two overlapping boxes on different objects make a contact, even with no
            // Rigidbody on either; Unity sends contact messages only when a Rigidbody takes part.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && !ignored.Contains((colliders[i], colliders[j]))
                        && Overlap(colliders[i], colliders[j], out _))
                        now.Add((colliders[i], colliders[j]));
            var before = contacts;
            contacts = now;
            foreach (var pair in before)
                if (!now.Contains(pair)) Message(pair, "Exit");
            foreach (var pair in now)
            {
                if (!before.Contains(pair)) Message(pair, "Enter");
                else if (!pair.Item1.isTrigger && !pair.Item2.isTrigger) Message(pair, "Stay");
            }
            foreach (var (a, b) in now)
            {
                if (a.isTrigger || b.isTrigger || !Overlap(a, b, out var depth)) continue;
                var bodyA = a.GetComponent<Rigidbody>();
                var bodyB = b.GetComponent<Rigidbody>();
                float share = bodyA != null && bodyB != null ? 0.5f : 1;
                if (bodyA != null) Push(bodyA, a, b, depth, share);
                if (bodyB != null) Push(bodyB, b, a, depth, share);
            }
        }

        static void Message((Collider, Collider) pair, string phase)
        {
            var (a, b) = pair;
            bool trigger = a.isTrigger || b.isTrigger;
            // Triggers get Enter and Exit only, unlike Unity, which also sends OnTriggerStay each
            // physics step.
            if (trigger && phase == "Stay") return;
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
            if (!a.IsDestroyed) Engine.SendToObject(a.gameObject, name, trigger ? b : (object)With(b));
            if (!b.IsDestroyed) Engine.SendToObject(b.gameObject, name, trigger ? a : (object)With(a));
        }

        static Collision With(Collider other)
        {
            return new Collision { gameObject = other.gameObject, collider = other, transform = other.transform };
        }

        // Moves the body out of the other box along the axis of least overlap; its velocity into the
        // box on that axis stops.
        static void Push(Rigidbody body, Collider own, Collider other, Vector3 depth, float share)
        {
            own.Bounds(out var ownMin, out var ownMax);
            other.Bounds(out var otherMin, out var otherMax);
            var move = new Vector3(0, 0, 0);
            var v = body.velocity;
            if (depth.x <= depth.y && depth.x <= depth.z)
            {
                move.x = ownMin.x + ownMax.x < otherMin.x + otherMax.x ? -depth.x : depth.x;
                if (v.x * move.x < 0) v.x = 0;
            }
            else if (depth.y <= depth.z)
            {
                move.y = ownMin.y + ownMax.y < otherMin.y + otherMax.y ? -depth.y : depth.y;
                if (v.y * move.y < 0) v.y = 0;
            }
            else
            {
                move.z = ownMin.z + ownMax.z < otherMin.z + otherMax.z ? -depth.z : depth.z;
                if (v.z * move.z < 0) v.z = 0;
            }
            body.velocity = v;
            body.transform.position += move * share;
        }
    }
}
