// Stand-in for UnityEngine.Quaternion (the Unity engine can't be had here): it keeps Euler angles.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        internal Vector3 e;

        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { e = euler }; }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        /// <summary>
        /// Multiplying adds the stored Euler angles component by component. That matches Unity only
        /// for turns about one shared axis, because Unity composes real rotations.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) { return Euler(a.e + b.e); }

        public Vector3 eulerAngles { get { return new Vector3(N(e.x), N(e.y), N(e.z)); } set { e = value; } }

        static float N(float a)
        {
            a %= 360f;
            if (a < 0f) a += 360f;
            return a >= 360f ? 0f : a;
        }

        public override string ToString() { return "Euler" + eulerAngles; }
    }
}
