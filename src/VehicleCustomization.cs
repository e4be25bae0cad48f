using System;

/// <summary>
/// One customization of a vehicle: a part (value is the catalog part id, empty for none) or a
/// colour (value is an RGB hex string) of the part named by partID.
/// </summary>
[Serializable]
public class VehicleCustomization
{
    public string id;
    public string partID;
    public string type;
    public bool isActive;
    public string value;

    public VehicleCustomization()
    {
    }

    public VehicleCustomization(string id)
    {
        this.id = id;
    }

    public VehicleCustomizationID ID
    {
        get { return (VehicleCustomizationID)Enum.Parse(typeof(VehicleCustomizationID), id); }
    }

    public PartID PartID
    {
        get { return (PartID)Enum.Parse(typeof(PartID), partID); }
    }

    /// <summary>
    /// True when no part or colour is chosen.
    /// </summary>
    public bool IsEmpty
    {
        get { return string.IsNullOrEmpty(value); }
    }

    public VehicleCustomization Copy()
    {
        return new VehicleCustomization(id) { partID = partID, type = type, isActive = isActive, value = value };
    }
}
