// Stand-in for a colour-picker widget (ColorPicker): the player picks a colour.
using UnityEngine;
using UnityEngine.Events;

/// <summary>A colour-picker widget: the player picks a colour, and setting the colour tells the listeners.</summary>
public class ColorPicker : MonoBehaviour
{
    [SerializeField] Color currentColor;

    /// <summary>Raised with the new colour whenever it is set.</summary>
    public UnityEvent<Color> onValueChanged = new UnityEvent<Color>();

    public Color CurrentColor
    {
        get { return currentColor; }
        set
        {
            currentColor = value;
            onValueChanged.Invoke(value);
        }
    }
}
