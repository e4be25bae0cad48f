/// <summary>
/// Tracks of the track stages; a track's leaderboard is its ID, the mode and "Total".
/// </summary>
public enum TrackID
{
    Racing01,
    Racing02,
    OffRoad01,
    OffRoad02
}
