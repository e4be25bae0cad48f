/*
 * Sells battery recharges. CanApply checks that the coins cover the bundle price. Apply raises the
 * battery by the bundle's percentage of the kit's maximum, capped at that maximum, then charges
 * the price locally and on the server. A free bundle resolves at once with no server call.
 */
using RSG;

public static class VehicleBatteryRechargeSystem
{
    public static bool CanApply(Currency playerCoins, CatalogStatBundle statBundle)
    {
        return playerCoins.value >= statBundle.price.value;
    }

    public static Promise Apply(Currency playerCoins, CatalogStatBundle statBundle, VehicleStats vehicleStats)
    {
        Promise promise = new Promise();

        //recharge by bundle percentage
        Stat batteryStat = DataSystem.Instance.GetVehicleKitDataByID(vehicleStats.KitID).stats.Battery;
        // bundledStat.value is a percentage of the kit maximum: a maximum of 200 and a bundle of
        // 25 give a recharge of 50.
        float recharge = batteryStat.maxValue * (statBundle.bundledStat.value / 100f);
        vehicleStats.Battery.value = vehicleStats.Battery.value + recharge;
        //clamp
        if(vehicleStats.Battery.value > batteryStat.maxValue)
        {
            vehicleStats.Battery.value = batteryStat.maxValue;
        }

        if(statBundle.price.value == 0)
        {
            promise.Resolve();
        }
        else
        {
            //update local
            playerCoins.SubstractValue(statBundle.price.value);
            //update data server
            CurrencyService.SubstractCurrency(statBundle.price.code, statBundle.price.value).Then((Currency c) => { promise.Resolve(); }).Catch(promise.Reject);
        }

        return promise;
    }
}
