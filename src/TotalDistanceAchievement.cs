/*
 * Achievement is met once the tracked total distance, converted from meters to kilometres, reaches
 * the parsed threshold, e.g. 2500 m meets a threshold of 2.
 */
using System;

/// <summary>
/// Total distance achievement.
/// </summary>
[Serializable]
public class TotalDistanceAchievement : Achievement
{
    public TotalDistanceAchievement(AchievementData achievementData, Statistic totalDistance)
    {
        id = achievementData.id;
        condition = () =>
        {
            return MagnitudeUtility.DistanceToKMs(totalDistance.value) >= float.Parse(achievementData.value);
        };
    }
}
