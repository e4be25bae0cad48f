using System;

/// <summary>
/// The player's state of one achievement.
/// </summary>
[Serializable]
public class AchievementStateData
{
    public string id;
    public string state;

    public AchievementStateData()
    {
    }

    public AchievementStateData(string id, AchievementState state)
    {
        this.id = id;
        this.state = state.ToString();
    }

    public AchievementState State
    {
        get { return (AchievementState)Enum.Parse(typeof(AchievementState), state); }
    }
}
