// Stand-in for UnityEngine.Vector2 (the Unity engine can't be had here).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1})"); }
    }
}
