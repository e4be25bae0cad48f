using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A vehicle's customizations.
/// </summary>
[Serializable]
public class VehicleCustomizations
{
    public List<VehicleCustomization> customizations = new List<VehicleCustomization>();

    public VehicleCustomization GetCustomizationByID(VehicleCustomizationID id)
    {
        return GetCustomizationByID(id.ToString());
    }

    public VehicleCustomization GetCustomizationByID(string id)
    {
        return customizations.FirstOrDefault(customization => customization.id == id);
    }

    public List<VehicleCustomization> GetCustomizationsByPartID(PartID partID)
    {
        return customizations.Where(customization => customization.partID == partID.ToString()).ToList();
    }

    /// <summary>
    /// Copies the customization into the one with its id, adding a copy when there is none, so a
    /// catalog default set here is never edited through this vehicle.
    /// </summary>
    public void SetCustomization(VehicleCustomization customization)
    {
        VehicleCustomization savedCustomization = GetCustomizationByID(customization.id);
        if (savedCustomization == null)
        {
            customizations.Add(customization.Copy());
        }
        else
        {
            savedCustomization.partID = customization.partID;
            savedCustomization.type = customization.type;
            savedCustomization.isActive = customization.isActive;
            savedCustomization.value = customization.value;
        }
    }

    /// <summary>
    /// Makes these customizations a copy of the given ones.
    /// </summary>
    public void Init(VehicleCustomizations vehicleCustomizations)
    {
        customizations.RemoveAll(customization => vehicleCustomizations.GetCustomizationByID(customization.id) == null);
        vehicleCustomizations.customizations.ForEach(SetCustomization);
    }

    /// <summary>
    /// Equal when every customization has the same value in both (a missing one counts as empty).
    /// </summary>
    public override bool Equals(object obj)
    {
        VehicleCustomizations other = (VehicleCustomizations)obj;
        return customizations.Concat(other.customizations)
            .All(customization => ValueOf(customization.id) == other.ValueOf(customization.id));
    }

    string ValueOf(string id)
    {
        VehicleCustomization customization = GetCustomizationByID(id);
        return customization == null || customization.value == null ? string.Empty : customization.value;
    }
}
