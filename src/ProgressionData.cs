using System;
using System.Collections.Generic;

/// <summary>
/// The achievements of the game data: distance ones and those that complete the initial
/// tutorial.
/// </summary>
[Serializable]
public class ProgressionData
{
    public List<AchievementData> totalDistanceAchievementsData = new List<AchievementData>();
    public List<AchievementData> initialTutorialAchievementsData = new List<AchievementData>();
}
