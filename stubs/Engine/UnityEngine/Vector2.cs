// Stand-in for UnityEngine.Vector2 (the Unity engine can't be had here).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 one { get { return new Vector2(1, 1); } }

        public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1})"); }
    }
}
