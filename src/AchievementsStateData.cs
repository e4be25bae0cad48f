using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's achievements, by id.
/// </summary>
[Serializable]
public class AchievementsStateData
{
    public List<AchievementStateData> values = new List<AchievementStateData>();

    /// <summary>
    /// The initial tutorial is complete once any of its achievements (DataSystem's
    /// initialTutorialAchievementsData) is done.
    /// </summary>
    public bool IsInitialTutorialComplete
    {
        get
        {
            return DataSystem.Instance.progressionData.initialTutorialAchievementsData.Any(data => IsDone(data.id));
        }
    }

    public bool IsDone(string id)
    {
        return values.Any(stateData => stateData.id == id && stateData.State == AchievementState.Done);
    }

    /// <summary>
    /// Marks the achievement as done, replacing any earlier state of it.
    /// </summary>
    public void SetAchievementStateData(string id)
    {
        values.RemoveAll(stateData => stateData.id == id);
        values.Add(new AchievementStateData(id, AchievementState.Done));
    }

    public void Reset()
    {
        values.Clear();
    }
}
