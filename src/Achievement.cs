using System;

/// <summary>
/// A running achievement: its id and the condition that unlocks it.
/// </summary>
[Serializable]
public class Achievement
{
    public string id;
    public Func<bool> condition;
}
