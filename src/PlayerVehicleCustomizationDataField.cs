using System;

/// <summary>
/// One saved customization or stat value of a vehicle, by its id.
/// </summary>
[Serializable]
public class PlayerVehicleCustomizationDataField
{
    public string id;
    public string value;

    public PlayerVehicleCustomizationDataField()
    {
    }

    public PlayerVehicleCustomizationDataField(string id, string value)
    {
        this.id = id;
        this.value = value;
    }
}
