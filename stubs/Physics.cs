// Stand-in for the Unity engine (UnityEngine): plain box physics (Rigidbody, BoxCollider, triggers, collisions, raycasts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1;
        public RigidbodyConstraints constraints;
        internal Vector3 acc, w, tacc; // pending acceleration, angular velocity (rad/s), pending angular acceleration
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => Add(ref velocity, ref acc, force, mode);
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => Add(ref w, ref tacc, new(x, y, z), mode);
        void Add(ref Vector3 v, ref Vector3 a, Vector3 f, ForceMode m) {
            if (isKinematic) return;
            if (m == ForceMode.Force || m == ForceMode.Impulse) f /= mass;
            if (m == ForceMode.Force || m == ForceMode.Acceleration) a += f; else v += f;
        }
    }

    public class Collider : Behaviour {
        public bool isTrigger;
        public Rigidbody attachedRigidbody {
            get { for (var t = transform; t is not null; t = t.p) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
    }

    public class BoxCollider : Collider {
        public Vector3 center, size = new(1, 1, 1);
        // world AABB of the 8 rotated corners (scale ignored)
        internal (Vector3 l, Vector3 h) Box() {
            var t = transform; var r = t.rotation;
            Vector3 c = t.position + r * center, X = r * Vector3.right, Y = r * Vector3.up, Z = r * Vector3.forward, e = default;
            for (int i = 0; i < 3; i++) e[i] = (Math.Abs(X[i]) * size.x + Math.Abs(Y[i]) * size.y + Math.Abs(Z[i]) * size.z) / 2;
            return (c - e, c + e);
        }
    }

    public struct RaycastHit {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public class Collision {
        public Collider collider;
        public Transform transform;
        public GameObject gameObject => transform.gameObject;
    }

    public static class Physics {
        public static Vector3 gravity = new(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> pairs = new();
        static HashSet<(Rigidbody, Collider)> touching = new();
        internal static void Clear() { pairs.Clear(); touching.Clear(); }

        static List<(BoxCollider c, Rigidbody b)> Cols() => Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.comps)
            .OfType<BoxCollider>().Where(c => c.enabled).Select(c => (c, c.attachedRigidbody)).ToList();
        static bool Over((Vector3 l, Vector3 h) a, (Vector3 l, Vector3 h) b) {
            for (int i = 0; i < 3; i++) if (!(a.l[i] < b.h[i] && b.l[i] < a.h[i])) return false;
            return true;
        }
        static float Vol((Vector3 l, Vector3 h) a, (Vector3 l, Vector3 h) b) {
            float v = 1;
            for (int i = 0; i < 3; i++) v *= Math.Min(a.h[i], b.h[i]) - Math.Max(a.l[i], b.l[i]);
            return v;
        }
        // to the scripts of the collider's object and, where different, of its body's object
        static void Tell(Collider c, string m, object a) {
            var b = c.attachedRigidbody;
            Host.Msg(c.gameObject, m, a);
            if (b && b.gameObject != c.gameObject) Host.Msg(b.gameObject, m, a);
        }

        internal static void Step() {
            float dt = Time.deltaTime;
            if (dt <= 0) return;
            var cols = Cols();
            var bx = cols.Select(c => c.c.Box()).ToList();
            var hits = new List<(Rigidbody r, Collider a, Collider o)>();
            var now = new HashSet<(Rigidbody, Collider)>();
            foreach (var r in Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<Rigidbody>().Where(r => !r.isKinematic).ToList()) {
                var k = r.constraints; var t = r.transform;
                if (r.useGravity) r.velocity += gravity * dt;
                r.velocity += r.acc * dt; r.w += r.tacc * dt; r.acc = r.tacc = default;
                for (int i = 0; i < 3; i++) {
                    if (((int)k & 2 << i) != 0) r.velocity[i] = 0;
                    if (((int)k & 16 << i) != 0) r.w[i] = 0;
                }
                t.position += r.velocity * dt;
                float m = r.w.magnitude;
                if (m > 7) { r.w *= 7 / m; m = 7; } // Unity's default max angular velocity
                if (m > 0) t.rotation = (Quaternion.AngleAxis(m * dt * 57.29578f, r.w / m) * t.rotation).Norm();
                // push out of other solid colliders (most overlapped first; never along a frozen axis)
                foreach (var (a, _) in cols.Where(c => c.b == r && !c.c.isTrigger)) {
                    var A0 = a.Box();
                    var os = Enumerable.Range(0, cols.Count).Where(j => !cols[j].c.isTrigger && cols[j].b != r && Over(A0, bx[j]))
                        .OrderByDescending(j => Vol(A0, bx[j])).Select(j => cols[j].c).ToList();
                    foreach (var o in os) {
                        var A = a.Box(); var B = o.Box();
                        if (!Over(A, B)) continue;
                        int ax = 0; float best = float.MaxValue, push = 0;
                        for (int i = 0; i < 3; i++) {
                            float d1 = A.h[i] - B.l[i], d2 = B.h[i] - A.l[i], d = d1 < d2 ? -d1 : d2;
                            if (((int)k & 2 << i) == 0 && Math.Abs(d) < best) { best = Math.Abs(d); ax = i; push = d; }
                        }
                        var v = Vector3.zero; v[ax] = push;
                        t.position += v;
                        if (r.velocity[ax] * push < 0) r.velocity[ax] = 0;
                        if (now.Add((r, o)) && !touching.Contains((r, o))) hits.Add((r, a, o));
                    }
                }
            }
            touching = now;
            foreach (var (r, a, o) in hits) {
                var ob = o.attachedRigidbody;
                Tell(a, "OnCollisionEnter", new Collision { collider = o, transform = ob ? ob.transform : o.transform });
                Tell(o, "OnCollisionEnter", new Collision { collider = a, transform = r.transform });
            }
            // triggers: a trigger and a body on at least one side, never two colliders of one body
            cols = Cols();
            bx = cols.Select(c => c.c.Box()).ToList();
            var cur = new HashSet<(Collider, Collider)>();
            int n = cols.Count;
            for (int i = 0; i < n; i++) if (cols[i].b) for (int j = 0; j < n; j++) {
                if (j == i || cols[j].b && j < i) continue;
                var (a, ab) = cols[Math.Min(i, j)]; var (b, bb) = cols[Math.Max(i, j)];
                if ((a.isTrigger || b.isTrigger) && ab != bb && Over(bx[i], bx[j])) cur.Add((a, b));
            }
            var old = pairs; pairs = cur;
            foreach (var (a, b) in old.Where(p => !cur.Contains(p)).ToList()) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
            foreach (var (a, b) in cur.Where(p => !old.Contains(p)).ToList()) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
        }

        // nearest enabled collider of an active object in the mask; one holding the origin is skipped
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -5) {
            hitInfo = default;
            var d = direction.normalized; float best = maxDistance; bool any = false;
            foreach (var (c, b) in Cols()) {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                var (l, h) = c.Box(); float tn = float.MinValue, tf = float.MaxValue;
                for (int i = 0; i < 3; i++) {
                    if (Math.Abs(d[i]) < 1e-9f) { if (origin[i] < l[i] || origin[i] > h[i]) tn = float.MaxValue; }
                    else {
                        float t1 = (l[i] - origin[i]) / d[i], t2 = (h[i] - origin[i]) / d[i];
                        tn = Math.Max(tn, Math.Min(t1, t2)); tf = Math.Min(tf, Math.Max(t1, t2));
                    }
                }
                if (tn > tf || tn < 0 || tn > best) continue;
                best = tn; any = true;
                hitInfo = new RaycastHit { collider = c, point = origin + d * tn, distance = tn, transform = b ? b.transform : c.transform };
            }
            return any;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
    }
}
