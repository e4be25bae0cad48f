using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map menu: buttons to the garage, the two track stages, the car shop, settings, controller
/// selection, free coins and rate us, plus the publisher's more-games panel. Button clicks are
/// re-raised as static events.
/// </summary>
public class MapScreenController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Button returnButton;
    [SerializeField]
    private Button garageButton;
    [SerializeField]
    private Button racingButton;
    [SerializeField]
    private Button offRoadButton;
    [SerializeField]
    private Button storeButton;
    [SerializeField]
    private Button settingsButton;
    [SerializeField]
    private Button controllerButton;
    [SerializeField]
    private Button freeCoinsButton;
    [SerializeField]
    private Button rateUsButton;
    [SerializeField]
    private MoreGamesPanelController moreGamesPanelController;

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    public delegate void GarageButtonClickEventHandler();
    public static event GarageButtonClickEventHandler GarageButtonClickEvent = delegate { };

    public delegate void RacingButtonClickEventHandler();
    public static event RacingButtonClickEventHandler RacingButtonClickEvent = delegate { };

    public delegate void OffRoadButtonClickEventHandler();
    public static event OffRoadButtonClickEventHandler OffRoadButtonClickEvent = delegate { };

    public delegate void StoreButtonClickEventHandler();
    public static event StoreButtonClickEventHandler StoreButtonClickEvent = delegate { };

    public delegate void SettingsButtonClickEventHandler();
    public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate { };

    public delegate void ControllerButtonClickEventHandler();
    public static event ControllerButtonClickEventHandler ControllerButtonClickEvent = delegate { };

    public delegate void FreeCoinsButtonClickEventHandler();
    public static event FreeCoinsButtonClickEventHandler FreeCoinsButtonClickEvent = delegate { };

    public delegate void RateUsButtonClickEventHandler();
    public static event RateUsButtonClickEventHandler RateUsButtonClickEvent = delegate { };
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        returnButton.onClick.AddListener(() => ReturnButtonClickEvent());
        garageButton.onClick.AddListener(() => GarageButtonClickEvent());
        racingButton.onClick.AddListener(() => RacingButtonClickEvent());
        offRoadButton.onClick.AddListener(() => OffRoadButtonClickEvent());
        storeButton.onClick.AddListener(() => StoreButtonClickEvent());
        settingsButton.onClick.AddListener(() => SettingsButtonClickEvent());
        controllerButton.onClick.AddListener(() => ControllerButtonClickEvent());
        freeCoinsButton.onClick.AddListener(() => FreeCoinsButtonClickEvent());
        rateUsButton.onClick.AddListener(() => RateUsButtonClickEvent());
    }

    public void Show(Player player, MoreGamesPanelData moreGamesPanelData)
    {
        base.Show();

        ShowMoreGamesPanel(moreGamesPanelData.titlesData);
    }

    private void ShowMoreGamesPanel(List<PromoTitleData> titlesData)
    {
        // Shown first: its image downloads run as coroutines, which need an active object.
        moreGamesPanelController.Show();

        // Downloads still running when the screen was last hidden stopped with it, so the images
        // are loaded again until the panel is ready.
        if (!moreGamesPanelController.isReady)
        {
            moreGamesPanelController.Init(titlesData);
        }
    }
    #endregion
}
