// Stand-in for the Unity engine (UnityEngine): value types (Vector3, Vector2, Quaternion, Color, LayerMask, Ray) and Mathf.
using System;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 right => new(1, 0, 0);
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        // approximate, as in Unity
        public static bool operator ==(Vector3 a, Vector3 b) { var d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d) {
            var v = b - a; float m = v.magnitude;
            return m <= d || m == 0 ? b : a + v / m * d;
        }
        internal float this[int i] {
            get => i == 0 ? x : i == 1 ? y : z;
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct LayerMask {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new() { value = v };
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct Quaternion {
        public float x, y, z, w;
        internal Quaternion(double x, double y, double z, double w) { this.x = (float)x; this.y = (float)y; this.z = (float)z; this.w = (float)w; }
        public static Quaternion identity => new(0, 0, 0, 1);
        // z about z, then x about x, then y about y: q = qy * qx * qz
        public static Quaternion Euler(float x, float y, float z) {
            double h = Math.PI / 360, sa = Math.Sin(x * h), ca = Math.Cos(x * h), sb = Math.Sin(y * h), cb = Math.Cos(y * h), sc = Math.Sin(z * h), cc = Math.Cos(z * h);
            return new(cb * sa * cc + sb * ca * sc, sb * ca * cc - cb * sa * sc, cb * ca * sc - sb * sa * cc, cb * ca * cc + sb * sa * sc);
        }
        internal static Quaternion AngleAxis(float deg, Vector3 a) {
            double h = deg * Math.PI / 360, s = Math.Sin(h);
            return new(a.x * s, a.y * s, a.z * s, Math.Cos(h));
        }
        internal static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
        internal Quaternion Norm() { double m = Math.Sqrt(x * x + y * y + z * z + w * w); return new(x / m, y / m, z / m, w / m); }
        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v) {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
        // angles in 0..360, x in -90..90 before wrapping (the inverse of Euler)
        public Vector3 eulerAngles {
            get {
                double X = x, Y = y, Z = z, W = w, d = 180 / Math.PI, m12 = 2 * (Y * Z - W * X), a, b, c = 0;
                a = Math.Asin(Math.Clamp(-m12, -1, 1));
                if (Math.Abs(m12) < 0.999999) {
                    b = Math.Atan2(2 * (X * Z + W * Y), 1 - 2 * (X * X + Y * Y));
                    c = Math.Atan2(2 * (X * Y + W * Z), 1 - 2 * (X * X + Z * Z));
                } else b = Math.Atan2(-2 * (X * Z - W * Y), 1 - 2 * (Y * Y + Z * Z));
                return new(N(a * d), N(b * d), N(c * d));
            }
        }
        static float N(double a) { a %= 360; if (a < 0) a += 360; float f = (float)a; return f >= 360 ? 0 : f; }
    }

    public static class Mathf {
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float MoveTowards(float c, float t, float d) => Math.Abs(t - c) <= d ? t : c + Math.Sign(t - c) * d;
    }
}
