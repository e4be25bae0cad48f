// Stand-in for Unity's UnityEngine.UI.Toggle: an on/off control that raises onValueChanged when isOn changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>An on/off control that raises onValueChanged when isOn changes.</summary>
    public class Toggle : Selectable
    {
        private bool on = true;

        /// <summary>The callbacks a change of isOn calls with the new value.</summary>
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
