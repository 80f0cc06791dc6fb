// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random): the members the
// game's scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

        public Vector3 normalized {
            get {
                float magnitude = MathF.Sqrt (x * x + y * y + z * z);
                // Unity also returns zero for a magnitude below a tiny epsilon; this stub returns
                // zero only at exactly zero and scales any other vector up.
                return magnitude > 0 ? this * (1 / magnitude) : new Vector3 ();
            }
        }

        public static Vector3 operator + (Vector3 a, Vector3 b)
        {
            return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator - (Vector3 a, Vector3 b)
        {
            return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator - (Vector3 a)
        {
            return new Vector3 (-a.x, -a.y, -a.z);
        }

        public static Vector3 operator * (Vector3 a, float d)
        {
            return new Vector3 (a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// All four parts are zero here, unlike Unity's identity, whose w is 1.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion (); } }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;

        public static float Abs (float f)
        {
            return Math.Abs (f);
        }

        public static int Abs (int value)
        {
            return Math.Abs (value);
        }

        public static float Cos (float f)
        {
            return MathF.Cos (f);
        }

        public static float Sin (float f)
        {
            return MathF.Sin (f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random ();

        // The top is excluded.
        public static int Range (int minInclusive, int maxExclusive)
        {
            return random.Next (minInclusive, maxExclusive);
        }

        public static void InitState (int seed)
        {
            random = new System.Random (seed);
        }
    }
}
