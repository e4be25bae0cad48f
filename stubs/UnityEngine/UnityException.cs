// Stand-in for Unity's UnityEngine.UnityException.
using System;

namespace UnityEngine
{
    /// <summary>An exception raised by the engine or logged by scripts.</summary>
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
