// Stand-in for UnityEngine.UnityException (the Unity engine can't be had here).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
