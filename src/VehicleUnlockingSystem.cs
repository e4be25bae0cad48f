/*
 * Buys a catalog vehicle through the inventory service. CanApply compares coins with the price,
 * and Apply purchases with the vehicle's price currency and amount, resolving or rejecting with
 * the result. Local balances are not changed here.
 */
using RSG;

public class VehicleUnlockingSystem 
{
    public VehicleUnlockingSystem()
    {

    }
    public static bool CanApply(Player player, CatalogVehicle catalogVehicle)
    {
        return player.currencies.coins.value >= catalogVehicle.price.value;
    }

    public static Promise Apply(CatalogVehicle catalogVehicle)
    {
        Promise promise = new Promise();

        InventoryService.PurchaseItem(catalogVehicle.id, catalogVehicle.price.code, catalogVehicle.price.value).Then(item => { promise.Resolve(); }).Catch(error => { promise.Reject(error); });

        return promise;
    }
}
