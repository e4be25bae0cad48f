using System;

/// <summary>
/// A track of the game data: laps, the licence it needs, its leaderboard (the statistic its
/// scores go to) and the prize id of its first completion.
/// </summary>
[Serializable]
public class TrackData
{
    public TrackID id;
    public string displayName;
    public int laps;
    public LicenseID licenseID;
    public string leaderboardID;
    public string trackCompletePrize;
}
