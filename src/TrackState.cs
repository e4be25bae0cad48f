/// <summary>
/// State of a track for the player.
/// </summary>
public enum TrackState
{
    Available,
    Complete
}
