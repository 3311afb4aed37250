// Stand-in for the Unity engine's Vector3: only the members the project calls, with the real arithmetic.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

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
            return new Vector3(-a.x, -a.y, -a.z);
        }
        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        // A zero vector stays zero, as in the engine.
        public void Normalize()
        {
            float fLength = (float)Math.Sqrt(x * x + y * y + z * z);
            // Any positive length is scaled to one here, while Unity sets a vector shorter than
            // 1e-5 to zero.
            if (fLength > 0) this = this * (1f / fLength);
        }
        // Unsigned angle in degrees, 0 to 180.
        public static float Angle(Vector3 from, Vector3 to)
        {
            double dLength = Math.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z));
            // A zero vector gives NaN here, while Unity's Angle returns 0.
            double dCos = (from.x * to.x + from.y * to.y + from.z * to.z) / dLength;
            return (float)(Math.Acos(Math.Clamp(dCos, -1, 1)) * 180 / Math.PI);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
        }
    }
}
