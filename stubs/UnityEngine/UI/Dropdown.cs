// Stand-in for Unity's UnityEngine.UI.Dropdown: a pick list.
namespace UnityEngine.UI
{
    /// <summary>A pick list; nobody picks here, so the first option stays picked.</summary>
    public class Dropdown : Selectable
    {
        /// <summary>The index of the picked option.</summary>
        public int value { get; }
    }
}
