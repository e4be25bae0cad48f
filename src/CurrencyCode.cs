/// <summary>
/// Currencies: coins, wrenches and experience on the server, and real money in the store.
/// </summary>
public enum CurrencyCode
{
    CO,
    WR,
    XP,
    RM
}
