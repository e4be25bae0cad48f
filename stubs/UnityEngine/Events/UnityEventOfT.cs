// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0>: a list of one-argument callbacks that Invoke calls in order.
using System;

namespace UnityEngine.Events
{
    /// <summary>A list of one-argument callbacks that Invoke calls in the order they were added.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        /// <summary>The callbacks, in order. A clone of the event's object starts without them, as in Unity.</summary>
        private UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void RemoveAllListeners()
        {
            calls = null;
        }

        /// <summary>Calls the callbacks registered when Invoke starts.</summary>
        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}
