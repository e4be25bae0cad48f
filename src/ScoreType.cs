/// <summary>
/// Score kind that ends a track's statistic name.
/// </summary>
public enum ScoreType
{
    Total
}
