/*
 * Opens a collectable box by granting every currency in its prize, locally and on the server, and
 * storing the box data in the player's collectables state. The promise resolves once all server
 * grants succeed.
 */
using UnityEngine;
using RSG;

public static class CollectableBoxUnlockingSystem
{
    public static Promise Apply(Player player, Catalog catalog, CollectableBoxData collectableBoxData)
    {
        Promise promise = new Promise();

        CatalogBundle prize = catalog.GetPrizeByID(collectableBoxData.PrizeID);
        // count holds the outstanding server grants: with three currencies, the third success
        // brings it to zero and resolves, while any failure rejects.
        int count = prize.bundledCurrencies.Count;
        prize.bundledCurrencies.ForEach(c =>
        {

            player.currencies.IncreaseCurrency(c);
            CurrencyService.IncreaseCurrency(c.code, c.value)
                           .Then(currency => { if (--count == 0) promise.Resolve(); })
                           .Catch(promise.Reject);
        });

        // The box state is stored right away, without waiting for the server grants.
        player.data.stateData.collectablesStateData.SetCollectableBoxData(collectableBoxData);

        return promise;
    }
}
