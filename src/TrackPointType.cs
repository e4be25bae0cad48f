/// <summary>
/// Points of a track that the car crosses.
/// </summary>
public enum TrackPointType
{
    Start,
    FinishLine,
    Checkpoint
}
