// Stand-in for Unity's UnityEngine.UI.Dropdown: a pick list that raises onValueChanged when its value changes.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A pick list that raises onValueChanged when its value (the picked index) changes.</summary>
    public class Dropdown : Selectable
    {
        private int index;

        /// <summary>The options' labels, in order.</summary>
        public List<OptionData> options { get; set; } = new List<OptionData>();

        /// <summary>The callbacks a change of value calls with the new index.</summary>
        public UnityEvent<int> onValueChanged { get; set; } = new UnityEvent<int>();

        /// <summary>The index of the picked option, kept within the options there are.</summary>
        public int value
        {
            get => index;
            set
            {
                int picked = Mathf.Clamp(value, 0, Mathf.Max(0, options.Count - 1));
                if (index != picked)
                {
                    index = picked;
                    onValueChanged.Invoke(picked);
                }
            }
        }

        /// <summary>One option of the list.</summary>
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }
}
