// Stand-in for the Unity engine's value types: vectors, rotations (System.Numerics does the arithmetic) and colours.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return zero - a;
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        internal static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            const float rad = (float)(Math.PI / 180);
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(euler.y * rad, euler.x * rad, euler.z * rad) };
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = 2 * Degrees(Math.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(from.q, to.q)), 1)));
            return angle <= maxDegreesDelta ? to : new Quaternion { q = N.Quaternion.Slerp(from.q, to.q, maxDegreesDelta / angle) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), rotation.q);
            return new Vector3(r.X, r.Y, r.Z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * new Vector3(0, 0, 1), u = this * new Vector3(0, 1, 0), r = this * new Vector3(1, 0, 0);
                return new Vector3(Angle(Math.Asin(Math.Clamp(-f.y, -1, 1))), Angle(Math.Atan2(f.x, f.z)), Angle(Math.Atan2(r.y, u.y)));
            }
        }

        static float Angle(double radians)
        {
            return (Degrees(radians) + 360) % 360;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static readonly Color red = new Color(1, 0, 0, 1);
        public static readonly Color green = new Color(0, 1, 0, 1);

        public static readonly Color yellow = new Color(1, 0.92f, 0.016f, 1);
        public static readonly Color white = new Color(1, 1, 1, 1);

        public static Color operator +(Color x, Color y)
        {
            return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        }

        public static Color operator *(Color c, float d)
        {
            return new Color(c.r * d, c.g * d, c.b * d, c.a * d);
        }
    }
}
