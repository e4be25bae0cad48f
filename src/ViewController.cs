/*
 * Holds serialized references to every screen and panel controller, grouped under Inspector
 * headers. Init calls Init on each of them in declaration order. Every field must be assigned in
 * the Inspector before Init runs. A missing reference makes that call throw, which stops the chain
 * and leaves the controllers after it uninitialised.
 */
using UnityEngine;

/// <summary>
/// This class stores all the game screens in the game, instead of having a singleton for each screen,
/// we have this reference type class to store all these shared screens.
/// </summary>
public class ViewController : MonoBehaviour
{
    /// <summary>
    /// Header attributes only group the fields in the Unity Inspector; they do not change runtime
    /// behaviour.
    /// </summary>
    [Header("Game Screens")]
    public TitleScreenController titleScreenController;

    public LevelSetupScreenController levelSetupScreenController;

    public RCShopScreenController rcShopScreenController;

    public GarageScreenController garageScreenController;

    public MultiplayerLobbyScreenController multiplayerLobbyScreenController;

    public MapScreenController mapScreenController;

    [Header("Level Screens")]
    public LevelLoadScreenController levelLoadScreenController;

    public LevelScreenController levelScreenController;

    public PauseScreenController pauseScreenController;

    public ReplayScreenController replayScreenController;

    [Header("Time Trial Screens")]
    public TimeTrialCompleteScreenController timeTrialCompleteScreenController;

    [Header("Checkpoints Screens")]
    public CheckpointsCompleteScreenController checkpointsCompleteScreenController;

    [Header("Multiplayer Screens")]
    public MultiplayerCompleteScreenController multiplayerCompleteScreenController;

    [Header("Components")]
    public SettingsPanelController settingsPanelController;

    public ControllerSelectionPanelController controllerSelectionPanelController;

    /// <summary>
    /// The shop's unlock flow shows and hides this loader around its asynchronous requests.
    /// </summary>
    public LoaderController loaderController;

    public RateUsPanelController rateUsPanelController;

    public CrossPromoPanelController crossPromoPanelController;

    public IAPsPanelController iapsPanelController;

    /// <summary>
    /// States show this panel in different modes, such as Menus or NoButtons.
    /// </summary>
    public PlayerPanelController playerPanelController;

    public TouchPanelController touchPanelController;

    public NotificationsPanelController notificationsPanelController;

    public TutorialPanelController tutorialPanelController;

    public VehicleStatsPanelController vehicleStatsPanelController;

    public PopUpController popUpController;

    /// <summary>
    /// Screens are initialised first, then level and mode-complete screens, then shared components.
    /// A new controller field needs its own line here, or this method leaves it uninitialised.
    /// </summary>
    public void Init()
    {
        titleScreenController.Init();
        levelSetupScreenController.Init();
        rcShopScreenController.Init();
        garageScreenController.Init();
        multiplayerLobbyScreenController.Init();
        mapScreenController.Init();
        levelLoadScreenController.Init();
        levelScreenController.Init();
        pauseScreenController.Init();
        replayScreenController.Init();
        timeTrialCompleteScreenController.Init();
        checkpointsCompleteScreenController.Init();
        multiplayerCompleteScreenController.Init();
        settingsPanelController.Init();
        controllerSelectionPanelController.Init();
        loaderController.Init();
        rateUsPanelController.Init();
        crossPromoPanelController.Init();
        iapsPanelController.Init();
        playerPanelController.Init();
        touchPanelController.Init();
        notificationsPanelController.Init();
        tutorialPanelController.Init();
        vehicleStatsPanelController.Init();
        popUpController.Init();
    }
}
