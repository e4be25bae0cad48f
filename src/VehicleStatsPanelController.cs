/*
 * Driving HUD for speed, battery and turbo, bound to the vehicle controller data, the battery Stat
 * and the level's turbo Stat. A recharge button raises a static event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VehicleStatsPanelController : DataBindingMonoBehaviour
{
    [SerializeField]
    private Button batteryRechargeButton;

    [SerializeField]
    private GameObject batteryLowPanel;

    [SerializeField]
    private Text speedValueText;

    [SerializeField]
    private GameObject batteryPanel;

    [SerializeField]
    private Text batteryValueText;

    [SerializeField]
    private Image turboValueImage;

    public delegate void BatteryRechargeButtonClickEventHandler();
    public static event BatteryRechargeButtonClickEventHandler BatteryRechargeButtonClickEvent = delegate {};

    public override void Init()
    {
        base.Init();

        batteryRechargeButton.onClick.AddListener(delegate { BatteryRechargeButtonClickEvent(); });
    }

    public void Show(VehicleControllerData vehicleControllerData, VehicleStats vehicleStats, Level level)
    {
        Show();

        // Speed is shown as a rounded absolute value, so reversing at -12.6 reads "13".
        BindField(vehicleControllerData, "speed", () => speedValueText.text = Mathf.Round(Mathf.Abs(vehicleControllerData.speed)).ToString());
        BindField(vehicleStats.Battery, "value", () => ShowBattery(vehicleStats, vehicleStats.Battery, level));
        BindField(level.play.turbo, "value", () => ShowTurbo(level.play.turbo));

        // Battery and turbo are drawn once straight away, because the bindings only update on
        // later changes.
        ShowBattery(vehicleStats, vehicleStats.Battery, level);
        ShowTurbo(level.play.turbo);
    }

    private void ShowBattery(VehicleStats vehicleStats, Stat battery, Level level)
    {
        batteryValueText.text = MagnitudeUtility.DisplaySecs(battery.value);
        // The low-battery panel appears at or below the configured low-battery percentage.
        batteryLowPanel.SetActive(battery.CurrentPercentage <= SingletonScriptableObject<Config>.Instance.rulesData.batteryLowPercentage);
        // Recharge is offered only when the battery is low, the level is not in the Garage stage,
        // and the vehicle uses a battery.
        batteryRechargeButton.gameObject.SetActive(battery.CurrentPercentage <= SingletonScriptableObject<Config>.Instance.rulesData.batteryLowPercentage && level.stageID != StageID.Garage && vehicleStats.UsesBattery);
        // Vehicles that don't use a battery hide the whole battery panel.
        batteryPanel.SetActive(vehicleStats.UsesBattery);
    }

    private void ShowTurbo(Stat turbo)
    {
        // Fill is the fraction of the maximum; for example, 30 of 120 fills a quarter.
        turboValueImage.fillAmount = turbo.value / turbo.maxValue;
    }
}
