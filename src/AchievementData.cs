using System;

/// <summary>
/// An achievement of the game data: what it checks and the threshold it needs, as text.
/// </summary>
[Serializable]
public class AchievementData
{
    public string id;
    public string type;
    public string value;

    public AchievementType Type
    {
        get { return (AchievementType)Enum.Parse(typeof(AchievementType), type); }
    }
}
