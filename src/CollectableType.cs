/// <summary>
/// Kinds of collectable on the map.
/// </summary>
public enum CollectableType
{
    Box
}
