/// <summary>
/// Characters of the tutorial; their thumbnails follow this order.
/// </summary>
public enum CharacterID
{
    Guide,
    Admin
}
