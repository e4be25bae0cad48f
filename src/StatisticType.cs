/// <summary>
/// Player statistics kept on the server besides the track scores.
/// </summary>
public enum StatisticType
{
    TotalDistance,
    TotalTime
}
