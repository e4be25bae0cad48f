/// <summary>
/// Tutorial scenes.
/// </summary>
public enum TutorialSceneID
{
    Intro,
    RCShop,
    NoBatteryLeft,
    PreviousVersionPlayerTutorialComplete
}
