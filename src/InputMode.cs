/// <summary>
/// Steering input panels, in the order of the controller selection toggles.
/// </summary>
public enum InputMode
{
    Joystick,
    RC
}
