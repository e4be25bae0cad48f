/// <summary>
/// Icons a tutorial scene can point with.
/// </summary>
public enum TutorialIconID
{
    None,
    Tap
}
