/*
 * Shows the colour editor for a single vehicle customization. `Init` creates the colour picker,
 * and `Show` binds the picker to a customization. Picking a colour writes it back into that
 * customization's `value` as a hex string and passes the customization to the callback given to
 * `Init`. While a customization is bound, `Update` reloads the picker from that value on every
 * frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GarageColorCustomizationPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    Text typeText;
    [SerializeField]
    GameObject colorPickerPrefab;
    /// <summary>
    /// Created in `Init`, so `Show` and `Update` must not run before `Init`.
    /// </summary>
    ColorPicker colorPicker;
    System.Action<VehicleCustomization> OnClick;
    VehicleCustomization vehicleCustomization;
    #endregion

    #region METHODS
    /// <summary>
    /// Runs once per frame. Until `Show` has bound a customization it does nothing. After that it
    /// sets the label and picker colour again on every frame.
    /// </summary>
    void Update()
    {
        if (vehicleCustomization == null)
            return;

        ShowColorPicker();
    }

    public void Init(Action<VehicleCustomization> OnClick)
    {
        base.Init();

        colorPicker = Instantiate(colorPickerPrefab, transform).GetComponent<ColorPicker>();
        this.OnClick = OnClick;
    }

    public void Show(VehicleCustomization vehicleCustomization)
    {
        base.Show();

        this.vehicleCustomization = vehicleCustomization;

        // Clears listeners left by an earlier `Show`. Without this, a single colour change would
        // also write into customizations shown before.
        colorPicker.onValueChanged.RemoveAllListeners();
        colorPicker.onValueChanged.AddListener(
            color =>
            {
                // Stores RGB only, with no alpha. Pure red becomes "#FF0000", which
                // `ShowColorPicker` parses back.
                vehicleCustomization.value = "#" + ColorUtility.ToHtmlStringRGB(color);
                OnClick(vehicleCustomization);
            });

        ShowColorPicker();
    }

    void ShowColorPicker()
    {
        typeText.text = MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("VehicleCustomization." + vehicleCustomization.id).ToUpper();

        Color color;
        // The parse result is not checked, so whatever `color` holds after the call is applied.
        ColorUtility.TryParseHtmlString(vehicleCustomization.value, out color);
        colorPicker.CurrentColor = color;
    }
    #endregion
}
