/*
 * Gives a new player a starting grant. CanApply treats an empty inventory with zero coins as new,
 * and Apply looks up the configured start prize and adds its bundled currency locally and through
 * the currency service.
 */
using RSG;

public class PlayerInitSystem 
{
    public PlayerInitSystem()
    {

        
    }
    public static bool CanApply(Player player)
    {
        return  player.inventory.IsEmpty && player.currencies.coins.value == 0;
    }

    public static Promise Apply(Player player, Catalog catalog)
    {
        Promise promise = new Promise();

        CatalogBundle startPrize = catalog.GetPrizeByID(SingletonScriptableObject<Config>.Instance.playerInitPrizeID);
        player.currencies.IncreaseCurrency(startPrize.BundledCurrency);
        // The local balance is already raised; the promise resolves when the server grant
        // succeeds.
        CurrencyService.IncreaseCurrency(startPrize.BundledCurrency.code, startPrize.BundledCurrency.value).Then(currency => {
            promise.Resolve();
        }).Catch(promise.Reject);
        return promise;
    }  
}
