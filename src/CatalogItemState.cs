/// <summary>
/// State of a catalog item for the player: out of reach, can be unlocked, or owned.
/// </summary>
public enum CatalogItemState
{
    Locked,
    Unlock,
    Owned
}
