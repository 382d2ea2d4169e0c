// Stand-in for the Unity engine (UnityEngine): vectors, rotations, colours, Mathf and Random, with
// only the members the game calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    /// <summary>A rotation kept as Euler angles in degrees, applied Z, then X, then Y as in Unity.</summary>
    public struct Quaternion
    {
        private Vector3 euler;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion q = new Quaternion();
            q.euler = new Vector3(Wrap(x), Wrap(y), Wrap(z));
            return q;
        }

        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public Vector3 eulerAngles { get { return euler; } set { this = Euler(value); } }

        private static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        /// <summary>
        /// Adds the Euler angles instead of composing rotations, unlike Unity's quaternion product;
        /// the two agree only when both turn about one shared axis, e.g. Euler(0,0,30) *
        /// Euler(0,0,60) gives Euler(0,0,90) in both.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return Euler(a.euler + b.euler);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float rx = q.euler.x * Mathf.Deg2Rad, ry = q.euler.y * Mathf.Deg2Rad, rz = q.euler.z * Mathf.Deg2Rad;
            // Z
            Vector3 a = new Vector3(v.x * (float)Math.Cos(rz) - v.y * (float)Math.Sin(rz), v.x * (float)Math.Sin(rz) + v.y * (float)Math.Cos(rz), v.z);
            // X
            Vector3 b = new Vector3(a.x, a.y * (float)Math.Cos(rx) - a.z * (float)Math.Sin(rx), a.y * (float)Math.Sin(rx) + a.z * (float)Math.Cos(rx));
            // Y
            return new Vector3(b.x * (float)Math.Cos(ry) + b.z * (float)Math.Sin(ry), b.y, -b.x * (float)Math.Sin(ry) + b.z * (float)Math.Cos(ry));
        }

        /// <summary>
        /// Prints the Euler angles, while Unity prints the four quaternion components x, y, z and
        /// w.
        /// </summary>
        public override string ToString() { return euler.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);

        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int i) { return Math.Abs(i); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
    }

    /// <summary>Unity's Random: the int form excludes max, the float form includes it.</summary>
    public static class Random
    {
        /// <summary>
        /// A System.Random, so a seed given to InitState yields a different sequence from the one
        /// Unity gives for that seed.
        /// </summary>
        private static System.Random rnd = new System.Random();

        /// <summary>Fixes the sequence; the host or a test calls it for repeatable runs.</summary>
        public static void InitState(int seed) { rnd = new System.Random(seed); }

        public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
    }
}
