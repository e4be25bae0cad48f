using System;
using System.Collections.Generic;

/// <summary>
/// A statistic's leaderboard, its id being the statistic name.
/// </summary>
[Serializable]
public class Leaderboard
{
    public string id;
    public List<LeaderboardEntry> entries = new List<LeaderboardEntry>();

    public Leaderboard(string id)
    {
        this.id = id;
    }
}
