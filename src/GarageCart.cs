using System;
using System.Linq;

/// <summary>
/// The garage's pending changes to a vehicle: edits go to a copy of the vehicle data, and the
/// price is what the catalog asks for every customization and stat that differs from the data
/// the cart started from.
/// </summary>
[Serializable]
public class GarageCart
{
    public VehicleData initialVehicleData;
    public VehicleData currentVehicleData;
    Catalog catalog;

    /// <summary>
    /// The initial data is the vehicle's own data; the current data is a deep copy of it.
    /// </summary>
    public void Init(VehicleID vehicleID, VehicleData initialVehicleData, Catalog catalog)
    {
        this.initialVehicleData = initialVehicleData;
        this.catalog = catalog;
        currentVehicleData = new VehicleData(initialVehicleData.vehicleID);
        Reset();
    }

    /// <summary>
    /// Drops every change.
    /// </summary>
    public void Reset()
    {
        currentVehicleData.Init(initialVehicleData);
    }

    /// <summary>
    /// A changed part costs that part, a changed colour the catalog customization of its id, a
    /// changed kit that kit and any other changed stat its setup. An empty part costs nothing. The
    /// battery is a charge, not a purchase, and is left out.
    /// </summary>
    public int TotalPrice
    {
        get
        {
            int customizationsPrice = currentVehicleData.customizations.customizations
                .Where(customization =>
                {
                    VehicleCustomization initial = initialVehicleData.customizations.GetCustomizationByID(customization.id);
                    return initial.value != customization.value || initial.isActive != customization.isActive;
                })
                .Sum(customization => customization.type != VehicleCustomizationType.Part.ToString() ?
                    catalog.GetCatalogCustomizationByID(customization.id).price.value :
                    customization.value == "" ? 0 : catalog.parts.First(part => part.id == customization.value).price.value);

            int statsPrice = currentVehicleData.stats.stats
                .Where(stat =>
                {
                    Stat initial = initialVehicleData.stats.GetStatByID(stat.id);
                    return stat.id != StatID.Battery.ToString() && initial.value != stat.value;
                })
                .Sum(stat => (stat.id == StatID.Kit.ToString() ?
                    catalog.GetCatalogKitByID(((VehicleKitID)(int)stat.value).ToString()) :
                    catalog.GetCatalogSetupByStatID(stat.id)).price.value);

            return customizationsPrice + statsPrice;
        }
    }
}
