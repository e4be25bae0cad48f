/// <summary>
/// Spots on the map; None means the player is at no spot.
/// </summary>
public enum MapSpotID
{
    None = 0,
    RCShop,
    Garage,
    RacingTrack,
    OffRoadTrack,
    Recharge01,
    Recharge02,
    Recharge03,
    Recharge04
}
