// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData: the data every UI event carries.
namespace UnityEngine.EventSystems
{
    /// <summary>The data every UI event carries.</summary>
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        /// <summary>The event system the event belongs to.</summary>
        protected EventSystem eventSystem { get; }
    }
}
