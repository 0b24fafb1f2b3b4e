// Stand-in for the Unity engine, not the engine: its vector, rotation and rectangle types and
// Mathf, with the arithmetic handed to System.Numerics.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        internal N.Vector3 Num { get { return new N.Vector3(x, y, z); } }
        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.Num + b.Num); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.Num - b.Num); }
        public static Vector3 operator *(Vector3 a, float d) { return From(a.Num * d); }
        public static Vector3 operator *(float d, Vector3 a) { return From(a.Num * d); }
        public static Vector3 operator /(Vector3 a, float d) { return From(a.Num / d); }

        /// <summary>Equal when closer than 1e-5, as Unity's.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return (a.Num - b.Num).LengthSquared() < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return Num.GetHashCode(); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return From(N.Vector3.Lerp(a.Num, b.Num, Mathf.Clamp01(t))); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return From(a.Num * b.Num); }
        internal static Vector3 Divide(Vector3 a, Vector3 b) { return From(a.Num / b.Num); }

        internal static string F(float f) { return f.ToString("0.0", CultureInfo.InvariantCulture); }

        public override string ToString() { return "(" + F(x) + ", " + F(y) + ", " + F(z) + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        N.Quaternion Num { get { return new N.Quaternion(x, y, z, w); } }
        static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        /// <summary>Unity's order: about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return From(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return From(System.Numerics.Quaternion.Lerp(a.Num, b.Num, Mathf.Clamp01(t))); }

        public static Quaternion Inverse(Quaternion q) { return From(System.Numerics.Quaternion.Inverse(q.Num)); }

        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero forward, or one along the y axis, normalizes a zero vector here and gives
            // NaN. Unity returns the identity for a zero forward and a valid rotation for a
            // vertical one.
            N.Vector3 f = N.Vector3.Normalize(forward.Num);
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            return From(System.Numerics.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Num * b.Num); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Num, q.Num)); }

        /// <summary>The angles, each in 0..360, that Euler turns back into this rotation.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float sinX = 2 * (w * x - y * z), sinYcosX = 2 * (x * z + w * y), cosYcosX = 1 - 2 * (x * x + y * y);
                float cosX = MathF.Sqrt(sinYcosX * sinYcosX + cosYcosX * cosYcosX);
                float ex = MathF.Atan2(sinX, cosX), ey, ez;
                if (cosX > 1e-4f)
                {
                    ey = MathF.Atan2(sinYcosX, cosYcosX);
                    ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
            }
        }

        static float Wrap(float radians)
        {
            float d = radians * Mathf.Rad2Deg % 360;
            return d < 0 ? d + 360 : d;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object other) { return other is Rect r && this == r; }
        public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Tan(float f) { return MathF.Tan(f); }
        public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
    }
}
