// Stand-in for Unity's UnityEngine.UI.Selectable: a UI control the player can use unless it is made non-interactable.
namespace UnityEngine.UI
{
    /// <summary>A UI control the player can use unless it is made non-interactable.</summary>
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;

        /// <summary>True while the control is active, enabled and interactable: only then does it react.</summary>
        public bool IsInteractable()
        {
            return interactable && isActiveAndEnabled;
        }
    }
}
