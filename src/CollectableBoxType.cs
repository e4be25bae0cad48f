/// <summary>
/// Kinds of collectable box, each with its own prize.
/// </summary>
public enum CollectableBoxType
{
    Standard,
    Gold,
    Premium
}
