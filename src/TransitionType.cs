/// <summary>
/// How a transition moves the camera: a fade that comes back by itself after its time, a fade out,
/// or a clear shot of the stage that frames the car.
/// </summary>
public enum TransitionType
{
    FadeInFadeOut,
    FadeOut,
    ClearShot
}
