/// <summary>
/// Which buttons the player panel shows: Menus (return and currencies), Track (pause), Map (pause
/// and currencies) or NoButtons.
/// </summary>
public enum PlayerPanelState
{
    Menus,
    Track,
    Map,
    NoButtons
}
