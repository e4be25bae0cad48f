/// <summary>
/// Play modes; a level's ID is its track ID followed by the mode.
/// </summary>
public enum ModeID
{
    Map,
    TimeTrial,
    Checkpoints
}
