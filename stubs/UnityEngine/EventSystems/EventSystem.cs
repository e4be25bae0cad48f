// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the scene's UI input hub; here it only names the current one.
namespace UnityEngine.EventSystems
{
    /// <summary>The scene's UI input hub; the last one enabled is the current one.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable()
        {
            current = this;
        }

        protected virtual void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
