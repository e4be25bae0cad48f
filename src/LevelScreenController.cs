/*
 * In-level screen grouping the HUDs, countdown, input panels, wrong-way panel and a reset button.
 * Show(level, ...) stores the level and vehicle data, shows the HUD for the mode and keeps input
 * hidden. ShowCountdownPanel then ticks the countdown, and ShowInputPanel enables the controls and
 * the reset button. Hide tears all of this down.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelScreenController : BaseMonoBehaviour
{
    [Header("LevelScreenController")]
    [SerializeField]
    private LevelScreenHUDsController hudsController;

    [SerializeField]
    private CountdownPanelController countdownPanelController;

    [SerializeField]
    private InputPanelsController inputPanelsController;

    [SerializeField]
    private WrongWayPanelController wrongWayPanelController;

    [SerializeField]
    private Button resetButton;

    private Level level;

    public VehicleControllerData vehicleControllerData;

    public delegate void ResetButtonClickEventHandler();
    public static event ResetButtonClickEventHandler ResetButtonClickEvent = delegate {};

    /// <summary>
    /// Must run before any Show, since it initializes every child controller and wires the reset
    /// button to the static ResetButtonClickEvent.
    /// </summary>
    public override void Init()
    {
        base.Init();

        hudsController.Init();
        countdownPanelController.Init();
        inputPanelsController.Init();
        resetButton.onClick.AddListener(delegate {ResetButtonClickEvent();});
        wrongWayPanelController.Init();
    }

    public override void Show()
    {
        if(!gameObject.activeInHierarchy)
        {
           base.Show();   
        }
    }

    public void Show(Level level, PlayerStateData playerStateData, CollectableBoxesData collectableBoxesData, VehicleControllerData vehicleControllerData)
    {
        Show();
        
        this.level = level;
        this.vehicleControllerData = vehicleControllerData;

        hudsController.Show(level, playerStateData, collectableBoxesData, vehicleControllerData);
        
        // Input stays hidden after Show, so the player can't drive until ShowInputPanel is called.
        HideInputPanels();

        wrongWayPanelController.Show(level);
    }

    public override void Hide()
    {
        base.Hide();

        HideInputPanels();

        countdownPanelController.Hide();
    }

    public void ShowCountdownPanel(int count)
    {
        countdownPanelController.Show(count);
    }

    /// <summary>
    /// Uses the level stored by Show, so Show(level, ...) has to run first.
    /// </summary>
    public void ShowInputPanel(SettingsData settingsData)
    {
        inputPanelsController.Show(level, settingsData);

        SetResetButtonActive(true);
    }

    public void HideInputPanels()
    {
        inputPanelsController.Hide();

        SetResetButtonActive(false);
    }

    /// <summary>
    /// The reset button is visible only while input panels are shown, which keeps it tied to the
    /// input state.
    /// </summary>
    private void SetResetButtonActive(bool isActive)
    {
        resetButton.gameObject.SetActive(isActive);
    }
}
