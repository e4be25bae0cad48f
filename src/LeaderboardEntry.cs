/*
 * One leaderboard row. position is zero-based and shown one-based, so 0 displays as "1"; user is
 * assigned after construction.
 */
using System;

[Serializable]
public class LeaderboardEntry
{
    public int position;
    public int value;
    public User user;

    public LeaderboardEntry(int position, int value)
    {
        this.position = position;
        this.value = value;
    }

    public string PositionDisplayName
    {
        get
        {
            return (position + 1).ToString();
        }
    }
}
