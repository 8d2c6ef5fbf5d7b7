// Stand-in for UnityEngine.MissingReferenceException (the Unity engine can't be had here): a destroyed object used.
using System;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
