/*
 * Opens the garage editor for one vehicle part and decides which sub-panels it needs. `Init`
 * connects the colour and part sub-panels, the return button and the clear button to static
 * events. `Show` reads the part of the first customization in the list and opens the colour panel,
 * the part panel or both. Each sub-panel `Show` call records the customization it opened, and the
 * clear button later reports that customization's part. `Show` subscribes to screen taps and
 * `Hide` unsubscribes, so a tap anywhere while the panel is open acts like the return button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GarageCustomizationPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    GarageColorCustomizationPanelController colorCustomizationPanelController;
    [SerializeField]
    GaragePartCustomizationPanelController partCustomizationPanelController;
    [SerializeField]
    Button returnButton;
    [SerializeField]
    Button clearButton;

    public delegate void SelectButtonClickEventHandler(VehicleCustomization vehicleCustomization);
    /// <summary>
    /// Each static event starts with an empty delegate, so raising it with no subscribers does not
    /// throw.
    /// </summary>
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };

    public delegate void ClearButtonClickEventHandler(PartID partID);
    public static event ClearButtonClickEventHandler ClearButtonClickEvent = delegate { };

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    VehicleCustomization vehicleCustomization;
    #endregion

    #region METHODS

    public override void Init()
    {
        base.Init();

        // Both sub-panels send their selections through the same event, so listeners cannot tell
        // which panel sent a change.
        colorCustomizationPanelController.Init(vehicleCustomization => InvokeSelectButtonClickEvent(vehicleCustomization));
        partCustomizationPanelController.Init(vehicleCustomization => InvokeSelectButtonClickEvent(vehicleCustomization));

        returnButton.onClick.AddListener(() => ReturnButtonClickEvent());
        clearButton.onClick.AddListener(InvokeClearButtonClickEvent);
    }

    /// <summary>
    /// All entries in `currentCustomizations` should belong to one part, because only the first
    /// one's `PartID` picks the layout. Calling `First` on an empty list throws.
    /// </summary>
    public void Show(List<VehicleCustomization> currentCustomizations, Catalog catalog, VehicleID vehicleID)
    {
        base.Show();

        AddListeners();

        switch (currentCustomizations.First().PartID)
        {
            case PartID.Chassis:
                {
                    ShowColorCustomizationPanelController(currentCustomizations.First());
                }
                break;

            case PartID.Glass:
                {
                    ShowColorCustomizationPanelController(currentCustomizations.First());
                }
                break;

            // Opens the part list and then the colour panel. Because the colour call runs last,
            // the clear button reports the colour customization's part.
            case PartID.Rim:
                {
                    ShowPartCustomizationPanelController 
                        (currentCustomizations.FirstOrDefault(
                            customization => customization.type == VehicleCustomizationType.Part.ToString()), 
                            catalog.GetPartsByPartType(PartID.Rim));
                    ShowColorCustomizationPanelController
                        (currentCustomizations.FirstOrDefault(
                            customization => customization.type == VehicleCustomizationType.Color.ToString()));
                }
                break;

            case PartID.Spoiler:
                {
                    // The part entry is chosen by comparing its `type` string with the enum name.
                    VehicleCustomization spoiler = currentCustomizations.FirstOrDefault(
                                                        customization => customization.type == VehicleCustomizationType.Part.ToString());
                    // An inactive spoiler shows no part list, but its colour panel is still
                    // opened.
                    if (spoiler.isActive)
                        ShowPartCustomizationPanelController(spoiler, catalog.GetPartsByPartType(PartID.Spoiler));

                    ShowColorCustomizationPanelController(
                            currentCustomizations.FirstOrDefault(
                                customization => customization.type == VehicleCustomizationType.Color.ToString()));
                }
                break;

            case PartID.Tire:
                {
                    // Tires are the only parts filtered by vehicle as well as part type. The
                    // vehicle is looked up in the catalog by the name of `vehicleID`.
                    ShowPartCustomizationPanelController(currentCustomizations.First(), catalog.GetPartsByPartTypeAndVehicleType(PartID.Tire, catalog.GetVehicleByID(vehicleID.ToString()).type));
                }
                break;

            case PartID.Vinyl:
                {
                    VehicleCustomization vinyl = currentCustomizations.FirstOrDefault(
                                                        customization => customization.type == VehicleCustomizationType.Part.ToString());
                    ShowPartCustomizationPanelController(vinyl, catalog.GetPartsByPartType(PartID.Vinyl));

                    // Vinyl colour is offered only once a vinyl is chosen. With an empty vinyl,
                    // the part panel is the last one shown and sets the customization used by
                    // clear.
                    if (!vinyl.IsEmpty)
                    {
                        ShowColorCustomizationPanelController(
                            currentCustomizations.FirstOrDefault(
                               customization => customization.type == VehicleCustomizationType.Color.ToString()));
                    }
                }
                break;

            case PartID.Spring:
                {
                    ShowColorCustomizationPanelController(currentCustomizations.First());
                }
                break;
        }
    }

    /// <summary>
    /// Records the customization before opening the sub-panel, so a later clear reports its part.
    /// </summary>
    public void ShowColorCustomizationPanelController(VehicleCustomization vehicleCustomization)
    {
        this.vehicleCustomization = vehicleCustomization;

        colorCustomizationPanelController.Show(vehicleCustomization);
    }

    public void ShowPartCustomizationPanelController(VehicleCustomization vehicleCustomization, List<CatalogPart> parts)
    {
        this.vehicleCustomization = vehicleCustomization;

        partCustomizationPanelController.Show(vehicleCustomization, parts);
    }

    /// <summary>
    /// Subscribed in `AddListeners`, so a tap anywhere on the touch panel works as the return
    /// button while this panel is shown.
    /// </summary>
    public void OnTapEvent(TouchData touchData)
    {
        ReturnButtonClickEvent();
    }

    /// <summary>
    /// Unsubscribes from taps and hides both sub-panels. Each `Show` adds one subscription and each
    /// `Hide` removes one.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        RemoveListeners();

        colorCustomizationPanelController.Hide();
        partCustomizationPanelController.Hide();
    }

    protected void AddListeners()
    {
        TouchPanelController.TapEvent += OnTapEvent;
    }

    protected void RemoveListeners()
    {
        TouchPanelController.TapEvent -= OnTapEvent;
    }

    private void InvokeSelectButtonClickEvent(VehicleCustomization vehicleCustomization)
    {
        SelectButtonClickEvent(vehicleCustomization);
    }

    private void InvokeClearButtonClickEvent()
    {
        // Uses the customization from the most recent sub-panel `Show`, so clear has a part to
        // report only after `Show` has opened one.
        ClearButtonClickEvent(vehicleCustomization.PartID);
    }
    #endregion
}
