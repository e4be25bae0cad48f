using System;

/// <summary>
/// A play mode of the game data.
/// </summary>
[Serializable]
public class ModeData
{
    public ModeID modeID;
    public string displayName;
    public bool hasLeaderboard;
}
