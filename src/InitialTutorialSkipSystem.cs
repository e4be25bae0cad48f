/*
 * Skips the first-run tutorial. It marks the skip, gives a player with no vehicles the cheapest
 * catalog vehicle through a purchase, sets their coins to zero, reloads the inventory from the
 * server and resolves. A player who already owns a vehicle has their coins reset and resolves at
 * once. In both cases the cheapest vehicle's stored data then gets the Nitro kit and an active
 * vinyl part; this runs right after the calls start, not after they finish.
 */
using System.Linq;
using UnityEngine;
using RSG;

public static class InitialTutorialSkipSystem
{
    public static Promise Apply(Game game)
    {
        Promise promise = new Promise();

        game.player.data.userData.hasSkippedTutorial = true;

        //assign first free vehicle
        
        CatalogVehicle initialVehicle = game.catalog.vehicles.OrderBy(v => v.price.value).FirstOrDefault();
        if (!game.player.inventory.vehicles.Any())
        {
            VehicleUnlockingSystem.Apply(initialVehicle).Then(() =>
            {
                game.level.vehicleID = initialVehicle.ID;

                //remove initial currency
                game.player.currencies.SubstractCurrency(initialVehicle.price);

                // reset user coins
                ResetCoins(game.player);

                // The promise resolves only after this inventory fetch succeeds, so callers see
                // the newly bought vehicle in the local inventory.
                InventoryService.GetInventory().Then(inventory =>
                {
                    //update local data
                    game.player.inventory = inventory;

                    promise.Resolve();
                }).Catch(promise.Reject);
            }).Catch(promise.Reject);
        }
        else
        {
            // reset user coins
            ResetCoins(game.player);

            promise.Resolve();
        }

        // enable initial kit and vinyl customization

        Stat nitroCustomization = new Stat(StatID.Kit.ToString());
        nitroCustomization.SetInitialValue((int)VehicleKitID.NitroKit);

        VehicleCustomization vinyl = new VehicleCustomization(VehicleCustomizationID.Vinyl.ToString());
        vinyl.partID = PartID.Vinyl.ToString();
        vinyl.type = VehicleCustomizationType.Part.ToString();
        vinyl.isActive = true;
        vinyl.value = "Vinyl09";

        // Both edits target the data stored for initialVehicle, whether or not it was just bought.
        game.player.customizationData.GetVehicleDataByID(initialVehicle.id).stats.SetStat(nitroCustomization);
        game.player.customizationData.GetVehicleDataByID(initialVehicle.id).customizations.SetCustomization(vinyl);

        return promise;
    }

    private static void ResetCoins(Player player)
    {
        // The server subtraction reads the local balance before it is set to zero, so these two
        // lines must stay in this order.
        CurrencyService.SubstractCurrency(CurrencyCode.CO, player.currencies.coins.value);
        player.currencies.coins.SetValue(0);
    }
}
