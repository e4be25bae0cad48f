using UnityEngine;
using RSG;

public static class CollectableBoxUnlockingSystem
{
    public static Promise Apply(Player player, Catalog catalog, CollectableBoxData collectableBoxData)
    {
        Promise promise = new Promise();

        CatalogBundle prize = catalog.GetPrizeByID(collectableBoxData.PrizeID);
        prize.bundledCurrencies.ForEach(c =>
        {

            player.currencies.IncreaseCurrency(c);
            CurrencyService.IncreaseCurrency(c.code, c.value)
                           .Catch(promise.Reject);
        });

        player.data.stateData.collectablesStateData.SetCollectableBoxData(collectableBoxData);

        return promise;
    }
}
