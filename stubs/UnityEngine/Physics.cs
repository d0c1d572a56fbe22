// Stand-in for the Unity engine (UnityEngine): colliders, CharacterController, Rigidbody, RaycastHit and Physics.Raycast (colliders as boxes).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }

    public sealed class CharacterController : Collider
    {
        Vector3 vel, lastPos;

        public Vector3 velocity { get { return vel; } }
        /// <summary>
        /// Always true in this stub; Unity reports whether the controller touched the ground during
        /// its last Move call.
        /// </summary>
        public bool isGrounded { get { return true; } }

        internal override void Added() { lastPos = transform.position; vel = Vector3.zero; }

        internal void Measure(float dt)
        {
            Vector3 p = transform.position;
            vel = (p - lastPos) / dt;
            lastPos = p;
        }
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;

        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Vector3 normal { get; set; }
        public Collider collider { get { return hitCollider; } }
        public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }

        public Rigidbody rigidbody
        {
            get
            {
                if (hitCollider == null) return null;
                for (Transform t = hitCollider.transform; t != null; t = t.parentTr)
                {
                    Rigidbody rb = t.go.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Unlike Unity, which tests each collider's own shape, size and center, this stub treats
        /// every box, sphere, capsule and mesh collider as a box sized by the transform's
        /// lossyScale alone.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers, null, true);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, layerMask, null, true);
        }

        // Every enabled collider on an active object is the unit cube at its transform (position, rotation, lossyScale).
        internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, Transform skip, bool triggers)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0) return false;
            float best = float.PositiveInfinity;
            foreach (Component c in Engine.components)
            {
                if (!(c is Collider col) || col.destroyed || !col.enabled || (!triggers && col.isTrigger)) continue;
                GameObject g = col.go;
                if ((layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
                if (skip != null && IsUnder(g.tr, skip)) continue;
                Transform t = g.tr;
                Quaternion rot = t.rotation, inv = Quaternion.Inv(rot);
                Vector3 s = t.lossyScale;
                float[] h = { Math.Abs(s.x) * 0.5f, Math.Abs(s.y) * 0.5f, Math.Abs(s.z) * 0.5f };
                Vector3 lo = inv * (origin - t.position), ld = inv * dir;
                float[] o = { lo.x, lo.y, lo.z }, d = { ld.x, ld.y, ld.z };
                if (Math.Abs(o[0]) <= h[0] && Math.Abs(o[1]) <= h[1] && Math.Abs(o[2]) <= h[2]) continue;
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h[i]) miss = true; continue; }
                    float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                    if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                    if (t1 > tmin) { tmin = t1; axis = i; }
                    if (t2 < tmax) tmax = t2;
                    if (tmin > tmax) miss = true;
                }
                if (miss || axis < 0 || tmin < 0 || tmin > maxDistance || tmin >= best) continue;
                best = tmin;
                Vector3 n = Vector3.zero;
                float sign = d[axis] > 0 ? -1f : 1f;
                if (axis == 0) n.x = sign; else if (axis == 1) n.y = sign; else n.z = sign;
                hitInfo.hitCollider = col;
                hitInfo.distance = tmin;
                hitInfo.point = origin + dir * tmin;
                hitInfo.normal = rot * n;
            }
            return hitInfo.hitCollider != null;
        }

        static bool IsUnder(Transform t, Transform root)
        {
            for (; t != null; t = t.parentTr) if (t == root) return true;
            return false;
        }
    }

    public sealed class Rigidbody : Component
    {
        Vector3 vel;
        bool sleeping;
        Vector3 restingAt;

        public Vector3 velocity { get { return vel; } set { vel = value; sleeping = false; } }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }

        public void AddForce(Vector3 force)
        {
            if (isKinematic) return;
            vel += force / (mass > 0 ? mass : 1f) * Time.deltaTime;
            sleeping = false;
        }

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 pos = transform.position;
            float dist = Vector3.Distance(pos, explosionPosition);
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float scale = explosionRadius > 0 ? 1f - dist / explosionRadius : 1f;
            Vector3 dir = (pos - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            if (dir.sqrMagnitude == 0) dir = Vector3.up;
            AddForce(dir * explosionForce * scale);
        }

        public void Sleep() { vel = Vector3.zero; angularVelocity = Vector3.zero; sleeping = true; restingAt = transform.position; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }

        internal void Simulate(float dt)
        {
            if (sleeping && transform.position != restingAt) sleeping = false; // moved by hand: wakes, as a teleport does in Unity
            if (isKinematic || sleeping || !go.activeInHierarchy) return;
            // Only position is integrated: angularVelocity is stored but never applied, so bodies
            // never turn, unlike Unity.
            if (useGravity) vel += Physics.gravity * dt;
            vel *= Mathf.Clamp01(1f - drag * dt);
            Vector3 pos = transform.position, next = pos + vel * dt;
            // Unlike Unity, which has no built-in floor, a body falls to y = 0 when no collider
            // lies below it. It collides only with what a single straight-down ray finds, and it
            // stops dead and sleeps on landing instead of bouncing or sliding.
            float ground = 0f;
            if (Physics.Cast(pos + Vector3.up * 0.01f, Vector3.down, out RaycastHit hit, float.PositiveInfinity, Physics.AllLayers, transform, false))
                ground = hit.point.y;
            if (next.y < ground && vel.y <= 0)
            {
                next.y = ground;
                vel = Vector3.zero;
                angularVelocity = Vector3.zero;
                sleeping = true;
            }
            transform.position = next;
            restingAt = next;
        }
    }
}
