using System;
using System.Collections.Generic;

/// <summary>
/// A saved block of every vehicle's values (customizations or stats).
/// </summary>
[Serializable]
public class PlayerVehiclesCustomizationData
{
    public List<PlayerVehicleCustomizationData> fields = new List<PlayerVehicleCustomizationData>();
}
