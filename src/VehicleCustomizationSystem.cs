/*
 * Buys the customizations in a garage cart. The coin cost is taken locally and on the server, the
 * cart's vehicle data is saved into the player's customization data and persisted, and the cart's
 * baseline is set to its current data. The static counter and promise collect both server results
 * and resolve only after both succeed.
 */
using RSG;
using UnityEngine;

public static class VehicleCustomizationSystem
{
    
    /// <summary>
    /// Matches the two calls in Apply that report through Resolve.
    /// </summary>
    public const int TotalCount = 2;

    public static int count = 0;

    public static Promise promise = null;

    public static bool CanApply(GarageCart cart, Player player)
    {
        return cart.TotalPrice <= player.currencies.coins.value;

    }

    public static Promise Apply(GarageCart cart, Player player)
    {
        // Both statics are replaced on every call, so a second purchase started before the first
        // settles takes over the shared counter and promise.
        count = 0;
        promise = new Promise();

        player.currencies.coins.SubstractValue(cart.TotalPrice);

       CurrencyService.SubstractCurrency(CurrencyCode.CO,cart.TotalPrice).Then( c => { Resolve();  }).Catch(promise.Reject);

        //update game cached customization data
        player.customizationData.SetVehicleData(cart.currentVehicleData);

        PlayerVehiclesCustomizationDataUpdateSystem.Apply(player.data, player.customizationData).Then(()=> { Resolve(); }).Catch(promise.Reject);

        //update cart initial data
        cart.initialVehicleData.Init(cart.currentVehicleData);

        return promise;
    }

    public static void Resolve()
    {
        count++;

        // Each server callback adds one; the second brings count to 2 and resolves.
        if (count >= TotalCount)
        {
            promise.Resolve();
        }
    }
}
