/*
 * An achievement that is met once the player's session count reaches the integer held in the
 * achievement data's value.
 */
using System;

[Serializable]
public class TotalSessionsAchievement : Achievement
{
    public TotalSessionsAchievement(AchievementData achievementData, PlayerUserData playerUserData)
    {
        id = achievementData.id;
        // The lambda captures playerUserData, so each check reads the current count. The value is
        // parsed on every check, and a non-integer throws FormatException at that point.
        condition = () => { return (playerUserData.totalSessions >= int.Parse(achievementData.value)); };
    }
}
