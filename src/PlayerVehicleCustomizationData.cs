/*
 * Holds one vehicle's saved id and value fields as a serializable record, and finds a field by its
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The saved values of one vehicle, by vehicle id.
/// </summary>
[Serializable]
public class PlayerVehicleCustomizationData
{
    public string id;
    public List<PlayerVehicleCustomizationDataField> fields = new List<PlayerVehicleCustomizationDataField>();

    public PlayerVehicleCustomizationData()
    {
    }

    public PlayerVehicleCustomizationData(string id)
    {
        this.id = id;
    }

    public PlayerVehicleCustomizationDataField GetPlayerVehicleCustomizationDataFieldByID(string id)
    {
        // Returns the first field with that id, or null when none matches, so any later duplicate
        // is never found.
        return fields.FirstOrDefault(field => field.id == id);
    }
}
