// Stand-in for Unity's UnityEngine.Events.UnityEvent: a list of callbacks that Invoke calls in order.
using System;

namespace UnityEngine.Events
{
    /// <summary>A list of callbacks without arguments that Invoke calls in the order they were added.</summary>
    [Serializable]
    public class UnityEvent
    {
        /// <summary>The callbacks, in order. A clone of the event's object starts without them, as in Unity.</summary>
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        /// <summary>Removes every registration of that callback.</summary>
        public void RemoveListener(UnityAction call)
        {
            calls = (UnityAction)Delegate.RemoveAll(calls, call);
        }

        public void RemoveAllListeners()
        {
            calls = null;
        }

        /// <summary>Calls the callbacks registered when Invoke starts.</summary>
        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}
