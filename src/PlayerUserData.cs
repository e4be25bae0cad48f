using System;
using System.Globalization;

/// <summary>
/// The player's own block of data: sessions, flags and the rate-us reminder. Dates are kept as
/// round-trip strings so the block stays plain JSON.
/// </summary>
[Serializable]
public class PlayerUserData
{
    public int totalSessions;
    public bool hasAcceptedPrivacy;
    public bool hasRatedUs;
    public bool hasMailedUs;
    public bool noAds;
    public bool hasLinkedFacebookAccount;
    public bool hasSkippedTutorial;
    /// <summary>
    /// Set when the block is first made, so a loaded block keeps its saved date.
    /// </summary>
    public string createdAt = DateTime.Now.ToString("o");
    /// <summary>
    /// Empty until the first reminder; it then reads as the creation date.
    /// </summary>
    public string lastRateUsReminderDate;
    public int lastRateUsReminderTotalSessions;

    /// <summary>
    /// The session count is raised at the start of each session, so the first one is 1.
    /// </summary>
    public bool IsFirstSession
    {
        get { return totalSessions <= 1; }
    }

    public DateTime CreatedAt
    {
        get { return ParseDate(createdAt); }
    }

    public DateTime LastRateUsReminderDate
    {
        get { return string.IsNullOrEmpty(lastRateUsReminderDate) ? CreatedAt : ParseDate(lastRateUsReminderDate); }
        set { lastRateUsReminderDate = value.ToString("o"); }
    }

    static DateTime ParseDate(string date)
    {
        return DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }
}
