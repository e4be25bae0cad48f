using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace GameStates
{
    /// <summary>
    /// Base of the game states, which sit beside the GameController on its GameObject. It gives
    /// them the game data, the screens of the ViewController, the level and its current car,
    /// stage and track, and handles the events that mean the same in every state: the player
    /// panel's currency and free-coins buttons and the Facebook link and unlink buttons.
    /// </summary>
    public class BaseState : State
    {
        #region Game

        protected GameController gameController => GetComponent<GameController>();

        protected Game game => gameController.game;

        protected LevelController levelController => MonoBehaviourSingleton<LevelController>.Instance;

        #endregion

        #region Screens

        protected ViewController viewController => gameController.viewController;

        protected TitleScreenController titleScreenController => viewController.titleScreenController;

        protected LevelSetupScreenController levelSetupScreenController => viewController.levelSetupScreenController;

        protected RCShopScreenController rcShopScreenController => viewController.rcShopScreenController;

        protected GarageScreenController garageScreenController => viewController.garageScreenController;

        protected MapScreenController mapScreenController => viewController.mapScreenController;

        protected LevelScreenController levelScreenController => viewController.levelScreenController;

        protected PauseScreenController pauseScreenController => viewController.pauseScreenController;

        protected ReplayScreenController replayScreenController => viewController.replayScreenController;

        protected TimeTrialCompleteScreenController timeTrialCompleteScreenController => viewController.timeTrialCompleteScreenController;

        protected CheckpointsCompleteScreenController checkpointsCompleteScreenController => viewController.checkpointsCompleteScreenController;

        protected SettingsPanelController settingsPanelController => viewController.settingsPanelController;

        protected ControllerSelectionPanelController controllerSelectionPanelController => viewController.controllerSelectionPanelController;

        protected LoaderController loaderController => viewController.loaderController;

        protected RateUsPanelController rateUsPanelController => viewController.rateUsPanelController;

        protected IAPsPanelController iapsPanelController => viewController.iapsPanelController;

        protected PlayerPanelController playerPanelController => viewController.playerPanelController;

        protected NotificationsPanelController notificationsPanelController => viewController.notificationsPanelController;

        protected TutorialPanelController tutorialPanelController => viewController.tutorialPanelController;

        protected VehicleStatsPanelController vehicleStatsPanelController => viewController.vehicleStatsPanelController;

        #endregion

        #region Level

        /// <summary>
        /// The car shown by the level; null while none is.
        /// </summary>
        protected VehicleController currentVehicleController => levelController.vehiclesController.currentVehicleController;

        /// <summary>
        /// The player's data (customizations and stats) of the level's car.
        /// </summary>
        protected VehicleData currentVehicleData => game.player.customizationData.GetVehicleDataByID(game.level.vehicleID.ToString());

        /// <summary>
        /// The catalog type of the level's car, which picks the ground materials.
        /// </summary>
        protected VehicleType currentVehicleType => game.catalog.GetVehicleByID(game.level.vehicleID.ToString()).type;

        /// <summary>
        /// The registered stage controller of the level's stage; null while its scene is not loaded.
        /// </summary>
        protected StageController currentStageController => levelController.GetStageControllerByStageID(game.level.stageID);

        /// <summary>
        /// The level's track on the current track stage.
        /// </summary>
        protected TrackController currentTrackController => ((StageTrackController)currentStageController).GetTrackControllerByTrackID(game.level.trackID);

        #endregion

        #region Screens helpers

        protected void ShowPlayerPanelController(PlayerPanelState playerPanelState)
        {
            playerPanelController.Show(playerPanelState, game.player, game.level);
        }

        /// <summary>
        /// The level screen's HUDs for the level, bound to the current car.
        /// </summary>
        protected void ShowLevelScreen()
        {
            levelScreenController.Show(game.level, game.player.data.stateData, game.collectableBoxesData, currentVehicleController.data);
        }

        /// <summary>
        /// Shows the speed, battery and turbo of the current car, or hides them.
        /// </summary>
        protected void SetVehicleStatsPanelActive(bool isActive)
        {
            if (isActive)
            {
                vehicleStatsPanelController.Show(currentVehicleController.data, currentVehicleData.stats, game.level);
            }
            else
            {
                vehicleStatsPanelController.Hide();
            }
        }

        protected void ShowAdFailedToLoadNotification()
        {
            notificationsPanelController.Show(new Notification(LocalizationSystem.Instance.Localize("Notification.AdFailedToLoad.Title"), LocalizationSystem.Instance.Localize("Notification.AdFailedToLoad.Content")));
        }

        #endregion

        #region Shared event handlers

        public void OnCurrencyButtonClickEvent(CurrencyCode currencyCode)
        {
            gameController.ToIAPsState();
        }

        /// <summary>
        /// Free coins cost a rewarded video; the prize is paid once the video has been watched.
        /// </summary>
        public void OnFreeCoinsButtonClickEvent()
        {
            CatalogBundle prize = game.catalog.GetPrizeByID(Config.Instance.freeCoinsPrizeID);

            AdSystem.Instance.LoadRewardedBasedAd(() =>
            {
                AdSystem.Instance.ShowRewardedVideo(() =>
                {
                    PrizeUnlockSystem.Apply(game.player, prize).Then(() => notificationsPanelController.Show(prize)).Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });
                }, null);
            }, () => ShowAdFailedToLoadNotification());
        }

        public void OnRateUsButtonClickEvent()
        {
            rateUsPanelController.Show();
        }

        /// <summary>
        /// A full recharge (the BatteryRecharge bundle) costs a rewarded video.
        /// </summary>
        public void OnBatteryRechargeButtonClickEvent()
        {
            CatalogStatBundle statBundle = game.catalog.GetCatalogStatBundleByID(StatBundleID.BatteryRecharge.ToString());

            AdSystem.Instance.LoadRewardedBasedAd(() =>
            {
                AdSystem.Instance.ShowRewardedVideo(() =>
                {
                    ApplyBatteryRechargeSystem(statBundle);
                }, null);
            }, () => ShowAdFailedToLoadNotification());
        }

        /// <summary>
        /// Adds the bundle's share of the battery to the level's car, paying its price in coins.
        /// </summary>
        protected void ApplyBatteryRechargeSystem(CatalogStatBundle statBundle)
        {
            VehicleBatteryRechargeSystem.Apply(game.player.currencies.coins, statBundle, currentVehicleData.stats)
                .Catch(ex =>
                {
                    Debug.LogException(new UnityException(ex.Message));
                });
        }

        /// <summary>
        /// Signs in to Facebook, links the account to the player on the server and makes the user
        /// a Facebook user with the Facebook picture; the first link pays its prize.
        /// </summary>
        public void OnLinkFacebookAccountButtonClickEvent()
        {
            if (FB.IsInitialized)
            {
                LinkFacebookAccount();
            }
            else
            {
                FB.Init(LinkFacebookAccount);
            }
        }

        /// <summary>
        /// Unlinks the Facebook account on the server; the user is a guest again, without the
        /// Facebook picture.
        /// </summary>
        public void OnUnlinkFacebookAccountButtonClickEvent()
        {
            LoginService.UnlinkFacebookAccount()
                .Then(() =>
                {
                    FB.LogOut();

                    game.player.user.facebookID = null;
                    game.player.user.facebookUsername = null;
                    game.player.user.avatarURL = string.Empty;

                    UserService.UpdatePlayerAvatarURL(string.Empty).Catch(Debug.LogException);
                })
                .Catch(ex =>
                {
                    Debug.LogException(new UnityException(ex.Message));
                });
        }

        #endregion

        #region Listeners

        protected override void AddListeners()
        {
            base.AddListeners();

            PlayerPanelController.CurrencyButtonClickEvent += OnCurrencyButtonClickEvent;
            PlayerPanelController.FreeCoinsButtonClickEvent += OnFreeCoinsButtonClickEvent;
            PlayerUserPanelController.LinkFacebookAccountButtonClickEvent += OnLinkFacebookAccountButtonClickEvent;
            SettingsPanelController.UnlinkFacebookAccountButtonClickEvent += OnUnlinkFacebookAccountButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            PlayerPanelController.CurrencyButtonClickEvent -= OnCurrencyButtonClickEvent;
            PlayerPanelController.FreeCoinsButtonClickEvent -= OnFreeCoinsButtonClickEvent;
            PlayerUserPanelController.LinkFacebookAccountButtonClickEvent -= OnLinkFacebookAccountButtonClickEvent;
            SettingsPanelController.UnlinkFacebookAccountButtonClickEvent -= OnUnlinkFacebookAccountButtonClickEvent;
        }

        #endregion

        #region Private

        private void LinkFacebookAccount()
        {
            FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
            {
                if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
                {
                    Debug.LogWarning("Facebook sign-in did not complete: " + result.Error);
                    return;
                }

                LoginService.LinkFacebookAccount(result.AccessToken.TokenString)
                    .Then(() =>
                    {
                        game.player.user.facebookID = result.AccessToken.UserId;

                        if (FacebookAvatarImageSystem.CanApply(game.player.user))
                        {
                            FacebookAvatarImageSystem.Apply(game.player.user).Catch(Debug.LogException);
                        }

                        if (FacebookAccountLinkPrizeSystem.CanApply(game.player.data))
                        {
                            CatalogBundle prize = game.catalog.GetPrizeByID(Config.Instance.facebookAccountLinkPrizeID);
                            FacebookAccountLinkPrizeSystem.Apply(game.player, prize);
                            notificationsPanelController.Show(prize);
                        }
                    })
                    .Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });
            });
        }

        #endregion
    }
}
