/// <summary>
/// State of an achievement for the player.
/// </summary>
public enum AchievementState
{
    Done
}
