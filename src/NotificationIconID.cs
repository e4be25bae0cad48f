/// <summary>
/// Icons of the in-game notifications.
/// </summary>
public enum NotificationIconID
{
    CO,
    WR
}
