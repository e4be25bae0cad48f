/// <summary>
/// Stages of the game. The scene build index is the stage ID plus one, so the map is scene 1.
/// </summary>
public enum StageID
{
    Map,
    RacingTrack,
    OffRoadTrack,
    Garage,
    Multiplayer
}
