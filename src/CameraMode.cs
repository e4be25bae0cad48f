/// <summary>
/// Camera modes; the settings offer the follow modes ThirdPerson and RC by index.
/// </summary>
public enum CameraMode
{
    ThirdPerson,
    RC,
    Static,
    Reverse,
    Touch
}
