/// <summary>
/// How hard a licence's tracks are.
/// </summary>
public enum TrackDifficulty
{
    Easy,
    Medium,
    Hard
}
