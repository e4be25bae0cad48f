/*
 * Buys a catalog bundle by deducting its price and crediting its bundled currency, each both on
 * the local Player and through CurrencyService.
 */
using RSG;

public static class CatalogBundlePurchaseSystem
{
	#region Public methods
	public static bool CanApply(CatalogBundle catalogBundle, Player player)
	{
		return catalogBundle.price.value <= player.currencies.wrenches.value;
	}

	public static Promise Apply(CatalogBundle catalogBundle, Player player)
	{
		Promise promise = new Promise();
		// Only CO and WR prices are deducted and only CO and XP bundles are credited; any other
		// code leaves that side unchanged.
		switch (catalogBundle.price.code)
		{
			case CurrencyCode.CO:
			player.currencies.coins.SubstractValue(catalogBundle.price.value);
			CurrencyService.SubstractCurrency(CurrencyCode.CO, catalogBundle.price.value);
			break;

			case CurrencyCode.WR:
			player.currencies.wrenches.SubstractValue(catalogBundle.price.value);
			CurrencyService.SubstractCurrency(CurrencyCode.WR, catalogBundle.price.value);
			break;
		}

		switch (catalogBundle.BundledCurrency.code)
		{
			case CurrencyCode.CO:
			player.currencies.coins.IncreaseValue(catalogBundle.BundledCurrency.value);
			CurrencyService.IncreaseCurrency(CurrencyCode.CO, catalogBundle.BundledCurrency.value);
			break;

			case CurrencyCode.XP:
			player.currencies.xp.IncreaseValue(catalogBundle.BundledCurrency.value);
			CurrencyService.IncreaseCurrency(CurrencyCode.XP, catalogBundle.BundledCurrency.value);
			break;
		}
		
		// Resolves as soon as both switches have run; nothing here waits on the CurrencyService
		// calls.
		promise.Resolve();
		return promise;
	}
	#endregion
}
