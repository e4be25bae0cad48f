using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using static MagnitudeUtility;

/// <summary>
/// Applies a VehicleCustomizations set to the car's renderers and mesh filters. Any part whose
/// component is not assigned is skipped.
/// </summary>
public class VehicleCustomizationController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// Components for changing color of chassis.
    /// </summary>
    [SerializeField]
    private Renderer chassisRend;

    /// <summary>
    /// Components for changing color of glass.
    /// </summary>
    [SerializeField]
    private Renderer glassRend;

    /// <summary>
    /// Components for changing attributes of the right rim.
    /// </summary>
    [SerializeField]
    private List<MeshFilter> rightRimMeshFilters;

    /// <summary>
    /// Components for changing attributes of the left rim.
    /// </summary>
    [SerializeField]
    private List<MeshFilter> leftRimMeshFilters;

    /// <summary>
    /// Renderers for changing color of the rims.
    /// </summary>
    [SerializeField]
    private List<Renderer> rimRends;

    /// <summary>
    /// Component for changing model of spoiler.
    /// </summary>
    [SerializeField]
    private MeshFilter spoilerMeshFilter;

    /// <summary>
    /// Component for changing color of spoiler.
    /// </summary>
    [SerializeField]
    private Renderer spoilerRend;

    /// <summary>
    /// Renderers for changing attributes of tires.
    /// </summary>
    [SerializeField]
    private List<Renderer> tireRends;

    /// <summary>
    /// Component for changing color of frame of wheels.
    /// </summary>
    [SerializeField]
    private Renderer frameRend;

    /// <summary>
    /// Customization params of vehicle.
    /// </summary>
    private VehicleCustomizations customizations;

    #endregion

    #region Methods

    /// <summary>
    /// Show method.
    /// Sets customizations for changing vehicle's part.
    /// </summary>
    public void Show(VehicleCustomizations customizations)
    {
        // Stored first because every Show step below reads the customization set from this field.
        this.customizations = customizations;
        ShowChassis();
        ShowGlass();
        ShowVinyl();
        ShowRims();
        ShowSpoiler();
        ShowTires();
        ShowSprings();
    }

    /// <summary>
    /// ShowChassis method.
    /// </summary>
    private void ShowChassis()
    {
        if (chassisRend == null)
        {
            return;
        }
        ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.ChassisColor).value, out Color color);
        // Slot 0 is the paint and ShowVinyl uses slot 1 of the same renderer, so the chassis
        // renderer needs at least two materials. Reading materials gives this renderer its own
        // copies.
        chassisRend.materials[0].SetColor("_Color", color);
    }

    /// <summary>
    /// ShowGlass method.
    /// </summary>
    private void ShowGlass()
    {
        if (glassRend == null)
        {
            return;
        }
        ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.GlassColor).value, out Color color);
        glassRend.material.SetColor("_Color", color);
    }

    /// <summary>
    /// ShowVinyl method.
    /// </summary>
    private void ShowVinyl()
    {
        // The vinyl is drawn through the chassis renderer's second material, so it shares the
        // chassis null check.
        if (chassisRend == null)
        {
            return;
        }
        // A null or empty vinyl ID means no vinyl.
        if (!string.IsNullOrEmpty(customizations.GetCustomizationByID(VehicleCustomizationID.Vinyl).value))
        {
            chassisRend.materials[1].SetTexture("_MainTex", ResourcesSystem.Instance.GetVinylTextureByID(customizations.GetCustomizationByID(VehicleCustomizationID.Vinyl).value));
            ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.VinylColor).value, out Color color);
            chassisRend.materials[1].SetColor("_Color", color);
        }
        else
        {
            // With no vinyl, the second material stays on the renderer and its color is set to
            // (0,0,0,0).
            chassisRend.materials[1].SetColor("_Color", Color.clear);
        }
    }

    /// <summary>
    /// ShowRims method.
    /// </summary>
    private void ShowRims()
    {
        // Both rim mesh filter lists must be non-null and non-empty, or nothing is applied here,
        // rim color included.
        if (leftRimMeshFilters == null || !leftRimMeshFilters.Any() || rightRimMeshFilters == null || !rightRimMeshFilters.Any())
        {
            return;
        }
        if (!string.IsNullOrEmpty(customizations.GetCustomizationByID(VehicleCustomizationID.Rim).value))
        {
            leftRimMeshFilters.ForEach((filter) =>
            {
                // Left and right rims are separate meshes, looked up as the rim ID plus "L" or
                // "R", so ID X loads XL and XR.
                filter.mesh = ResourcesSystem.Instance.GetRimMeshByID(customizations.GetCustomizationByID(VehicleCustomizationID.Rim).value + "L");
            });
            rightRimMeshFilters.ForEach((filter) =>
            {
                filter.mesh = ResourcesSystem.Instance.GetRimMeshByID(customizations.GetCustomizationByID(VehicleCustomizationID.Rim).value + "R");
            });
        }
        // With an empty rim ID the current meshes stay, but the rims are still recolored below.
        if (rimRends == null || !rimRends.Any())
        {
            return;
        }
        ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.RimColor).value, out Color color);
        rimRends.ForEach((rend) =>
        {
            // Setting material gives each renderer its own instance, so cars sharing the asset are
            // not recolored.
            rend.material.color = color;
        });
    }

    /// <summary>
    /// ShowSpoiler method.
    /// </summary>
    private void ShowSpoiler()
    {
        if (spoilerMeshFilter == null)
        {
            return;
        }
        // The spoiler mesh changes only for a non-empty ID. The color below is applied either way.
        if (!string.IsNullOrEmpty(customizations.GetCustomizationByID(VehicleCustomizationID.Spoiler).value))
        {
            spoilerMeshFilter.mesh = ResourcesSystem.Instance.GetSpoilerMeshByID(customizations.GetCustomizationByID(VehicleCustomizationID.Spoiler).value);
        }
        ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.SpoilerColor).value, out Color color);
        // The color goes to the Renderer on the spoiler mesh filter's own GameObject.
        spoilerMeshFilter.gameObject.GetComponent<Renderer>().material.SetColor("_Color", color);
    }

    /// <summary>
    /// ShowTires method.
    /// </summary>
    private void ShowTires()
    {
        if (tireRends == null || !tireRends.Any())
        {
            return;
        }
        // With an empty tire ID the current texture stays. Tires have no color option.
        if (!string.IsNullOrEmpty(customizations.GetCustomizationByID(VehicleCustomizationID.Tire).value))
        {
            tireRends.ForEach((rend) =>
            {
                rend.material.SetTexture("_MainTex", ResourcesSystem.Instance.GetTireTextureByID(customizations.GetCustomizationByID(VehicleCustomizationID.Tire).value));
            });
        }
    }

    /// <summary>
    /// ShowSpring method.
    /// </summary>
    private void ShowSprings()
    {
        // Spring color is applied only while that customization is flagged active. Otherwise the
        // frame keeps its current color.
        if (frameRend == null || !customizations.GetCustomizationByID(VehicleCustomizationID.SpringColor).isActive)
        {
            return;
        }
        ColorUtility.TryParseHtmlString(customizations.GetCustomizationByID(VehicleCustomizationID.SpringColor).value, out Color color);
        frameRend.materials[0].SetColor("_Color", color);
    }

    #endregion
}
