/// <summary>
/// Gas input panels, in the order of the controller selection toggles.
/// </summary>
public enum GasInputMode
{
    Joystick,
    RC
}
