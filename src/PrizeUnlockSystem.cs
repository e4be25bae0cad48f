/*
 * Grants a prize's single bundled currency: the local balance rises at once, and the promise
 * resolves when the currency service confirms.
 */
using RSG;
using UnityEngine;

public static class PrizeUnlockSystem
{
    public static Promise Apply(Player player, CatalogBundle prize)
    {
        Promise promise = new Promise();

        player.currencies.IncreaseCurrency(prize.BundledCurrency);
        CurrencyService.IncreaseCurrency(prize.BundledCurrency.code, prize.BundledCurrency.value).Then(currency => {
            promise.Resolve();
        }).Catch(promise.Reject);

        return promise;
    }
}
