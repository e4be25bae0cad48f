// Stand-in for Unity's UnityEngine.CustomYieldInstruction: a wait defined by a condition.
using System.Collections;

namespace UnityEngine
{
    /// <summary>Holds a coroutine back while keepWaiting is true (checked once a frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }
}
