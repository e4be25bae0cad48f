/*
 * Credits the item's bundled value to local wrenches at once, then purchases the item, consumes
 * one unit and resolves with the fetched CO currency; any failing step rejects.
 */
using RSG;

using UnityEngine;

public class IAPItemPurchaseSystem
{
	#region Public methods
	public static Promise<Currency> Apply(CatalogIAPItem iapItem, Player player)
	{
		Promise<Currency> promise = new Promise<Currency>();
		player.currencies.wrenches.IncreaseValue(iapItem.BundledCurrency.value);

        InventoryService.PurchaseItem(iapItem.id, iapItem.price.code, iapItem.price.value)
        .Then(item => InventoryService.ConsumeItem(item.instanceID, 1))
        .Then(item => CurrencyService.GetCurrency(CurrencyCode.CO).Then(promise.Resolve).Catch(promise.Reject))
        .Catch(promise.Reject);

		return promise;
	}
	#endregion
}
