/*
 * Keeps one VehicleData per vehicle, first seeded from the catalog and then overlaid with the
 * player's saved values, matched by id. The catalog overload must run first: the player overload
 * only looks up existing entries and never creates them. Customization values are copied as
 * strings, while stat values are parsed into floats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

[Serializable]
public class CustomizationData
{
    public List<VehicleData> vehiclesData = new List<VehicleData>();

    public void SetVehiclesData(Catalog catalog)
    {
        catalog.vehicles.ForEach((CatalogVehicle vehicle) =>
        {
            SetVehicleData(vehicle.data);
        });
    }

    /// <summary>
    /// Applies every saved customization record and then every saved stat record. Each record is
    /// matched against both the customizations and the stats of its vehicle.
    /// </summary>
    public void SetVehiclesData(PlayerVehiclesData playerVehiclesData)
    {
        playerVehiclesData.customizationsData.fields.ForEach((PlayerVehicleCustomizationData data) =>
        {
            SetVehicleData(data);
        });
        playerVehiclesData.statsData.fields.ForEach((PlayerVehicleCustomizationData data) =>
        {
            SetVehicleData(data);
        });
    }

    /// <summary>
    /// A missing vehicle gets a new entry. An existing entry is re-initialized in place, so
    /// references held elsewhere keep pointing at the updated object.
    /// </summary>
    public void SetVehicleData(VehicleData catalogVehicleData)
    {
        VehicleData temporalVehicleData = GetVehicleDataByID(catalogVehicleData.vehicleID);
        if (temporalVehicleData == null)
        {
            temporalVehicleData = new VehicleData(catalogVehicleData.vehicleID);
            vehiclesData.Add(temporalVehicleData);
        }
        temporalVehicleData.Init(catalogVehicleData);
    }

    /// <summary>
    /// The vehicle must already be seeded, otherwise the lookup returns null and the next line
    /// throws NullReferenceException. Fields with no saved entry keep their current value.
    /// </summary>
    public void SetVehicleData(PlayerVehicleCustomizationData playerVehicleCustomizationData)
    {
        VehicleData temporalVehicleData = GetVehicleDataByID(playerVehicleCustomizationData.id);
        temporalVehicleData.customizations.customizations.ForEach((VehicleCustomization customization) =>
        {
            PlayerVehicleCustomizationDataField temporalPlayerVehicleCustomizationDataField = playerVehicleCustomizationData.GetPlayerVehicleCustomizationDataFieldByID(customization.id);
            if (temporalPlayerVehicleCustomizationDataField != null)
            {
                customization.value = temporalPlayerVehicleCustomizationDataField.value;
            }            
        });
        temporalVehicleData.stats.stats.ForEach((Stat stat) =>
        {
            PlayerVehicleCustomizationDataField temporalPlayerVehicleCustomizationDataField = playerVehicleCustomizationData.GetPlayerVehicleCustomizationDataFieldByID(stat.id);
            if (temporalPlayerVehicleCustomizationDataField != null)
            {
                // Invariant culture makes "1.5" read the same under any device locale; a
                // non-numeric string throws FormatException.
                stat.value = float.Parse(temporalPlayerVehicleCustomizationDataField.value, CultureInfo.InvariantCulture);
            }
        });
    }

    public VehicleData GetVehicleDataByID(string id)
    {
        return vehiclesData.FirstOrDefault((data) => { return data.vehicleID == id; });
    }

    /// <summary>
    /// Keeps the order of items and skips any item whose id has no vehicle data.
    /// </summary>
    public List<VehicleData> GetVehiclesDataByVehicleItems(List<Item> items)
    {
        List<VehicleData> data = new List<VehicleData>();
        items.ForEach((Item item) =>
        {
            VehicleData temporalVehicleData = GetVehicleDataByID(item.id);
            if (temporalVehicleData != null)
            {
                data.Add(temporalVehicleData);
            }
        });
        return data;
    }
}
