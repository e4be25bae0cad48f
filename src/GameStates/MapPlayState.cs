/*
 * Free driving on the map, built on the base play logic. It drains the vehicle battery each frame,
 * reacts to map spots and collectables, and shows a banner ad unless the player has no-ads.
 * Entering a spot saves its ID in the player state. It then either starts a transition to the
 * shop, the garage or a track's level setup, or opens a recharge countdown that offers a rewarded
 * video for a battery refill. Pausing opens the map state instead of the pause state, and Exit
 * hides the banner and idles the vehicle.
 */
using UnityEngine;

namespace GameStates
{
    public class MapPlayState : BasePlayState
    {
        /// <summary>
        /// Vehicle data taken at Enter and passed to the battery system on every Play frame.
        /// </summary>
        private VehicleData vehicleData;

        public MapPlayState() { }

        public override void Enter()
        {
            base.Enter();

			game.level.stageID = StageID.Map;
            ShowPlayerPanelController(PlayerPanelState.Map);
            levelController.ShowStageController(currentVehicleType, game.level.stageID);
            CameraController.Instance.ToFollowState(currentVehicleController.transform);
            vehicleData = currentVehicleData;

            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowBanner();
            }
        }

        public override void Play()
        {
            base.Play();

            ApplyBatteryConsumptionSystem();
        }

        public override void Exit()
        {
            base.Exit();

            AdSystem.Instance.HideBanner();

            currentVehicleController.ToIdleState();
        }

        // Event handlers
        public void OnMapSpotPlayerTriggerEnterEventHandler(MapSpotID mapSpotID)
        {
            // The saved spot ID lets MapInitState place the vehicle at this spot's exit point when
            // the map is entered again.
            game.player.data.stateData.mapSpotID = mapSpotID;
            ToSpotScreen(mapSpotID);
        }

        public override void OnPauseButtonClickEvent()
        {
            gameController.ToMapState();
        }

        public void OnCollectableTriggerEnter(CollectableData collectableData)
        {
            switch (collectableData.type)
            {
                case CollectableType.Box:
                    // Only box collectables are handled. The box's prize is looked up by its
                    // PrizeID, shown above the vehicle, and then unlocked for the player, with
                    // unlock errors only logged.
                    CatalogBundle prize = game.catalog.GetPrizeByID((collectableData as CollectableBoxData).PrizeID);

                    ShowInGameNotifiactionsPanel(prize);

                    CollectableBoxUnlockingSystem.Apply(game.player, game.catalog, collectableData as CollectableBoxData).Catch((ex) =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });
                    break;
            }

        }

        protected override void AddListeners()
        {
            base.AddListeners();

            MapSpotController.PlayerTriggerEnterEventHandler += OnMapSpotPlayerTriggerEnterEventHandler;
            CollectableController.OnTriggerEnterEvent += OnCollectableTriggerEnter;
            VehicleStatsPanelController.BatteryRechargeButtonClickEvent += OnBatteryRechargeButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            MapSpotController.PlayerTriggerEnterEventHandler -= OnMapSpotPlayerTriggerEnterEventHandler;
            CollectableController.OnTriggerEnterEvent -= OnCollectableTriggerEnter;
            VehicleStatsPanelController.BatteryRechargeButtonClickEvent -= OnBatteryRechargeButtonClickEvent;
        }

        private void ToSpotScreen(MapSpotID mapSpotID)
        {
            StageMapController stageMapController = (StageMapController)currentStageController;
            // Runs for every spot, including the recharge spots, before the switch picks the
            // action.
            stageMapController.SetSpotControllersActive();

            switch (mapSpotID)
            {
                case MapSpotID.RCShop:
                    // Shop, garage and track spots first switch the camera to a clear shot of the
                    // vehicle. Then they request a transition to the target state by its type
                    // name: the garage with a fade-out, the others with a clear shot.
                    CameraController.Instance.ToClearShotState(
                        currentVehicleController.transform,
                        currentStageController.cam
                    );
                    gameController.ToTransitionState(
                        new TransitionData(TransitionType.ClearShot, typeof(RCShopState).ToString())
                    );
                    break;
                case MapSpotID.Garage:
                    CameraController.Instance.ToClearShotState(
                        currentVehicleController.transform,
                        currentStageController.cam
                    );
                    gameController.ToTransitionState(
                        new TransitionData(TransitionType.FadeOut, typeof(GarageInitState).ToString())
                    );
                    break;
                case MapSpotID.RacingTrack:
                case MapSpotID.OffRoadTrack:
                    CameraController.Instance.ToClearShotState(
                        currentVehicleController.transform,
                        currentStageController.cam
                    );
                    gameController.ToTransitionState(
                        new TransitionData(TransitionType.ClearShot, typeof(LevelSetupState).ToString())
                    );
                    game.level.stageID = (mapSpotID == MapSpotID.RacingTrack) ? StageID.RacingTrack : StageID.OffRoadTrack;
                    break;
                // Each recharge spot controller must be a RechargeMapSpotController or the cast
                // throws. It shows its countdown with ShowRechargeRewardedVideo as the callback.
                case MapSpotID.Recharge01:
                    ((RechargeMapSpotController)stageMapController.GetMapSpotControllerByMapSpotID(MapSpotID.Recharge01)).ShowCountdown(ShowRechargeRewardedVideo);
                    break;
                case MapSpotID.Recharge02:
                    ((RechargeMapSpotController)stageMapController.GetMapSpotControllerByMapSpotID(MapSpotID.Recharge02)).ShowCountdown(ShowRechargeRewardedVideo);
                    break;
                case MapSpotID.Recharge03:
                    ((RechargeMapSpotController)stageMapController.GetMapSpotControllerByMapSpotID(MapSpotID.Recharge03)).ShowCountdown(ShowRechargeRewardedVideo);
                    break;
                case MapSpotID.Recharge04:
                    ((RechargeMapSpotController)stageMapController.GetMapSpotControllerByMapSpotID(MapSpotID.Recharge04)).ShowCountdown(ShowRechargeRewardedVideo);
                    break;
            }
        }

        public void ApplyBatteryConsumptionSystem()
        {
            // Vehicles that do not use a battery are skipped. Otherwise the battery is drained
            // while CanApply allows it. Once it does not, the NoBatteryLeft tutorial scene is
            // opened through the tutorial state.
            if (!vehicleData.stats.UsesBattery)
            {
                return;
            }

            if (BatteryConsumptionSystem.CanApply(vehicleData.stats))
            {
                BatteryConsumptionSystem.Apply(vehicleData.stats);
            }
            else
            {
                TutorialScene tutorialScene = DataSystem.Instance.tutorialData.GetTutorialSceneByID(TutorialSceneID.NoBatteryLeft);
                gameController.ToTutorialState(tutorialScene);
            }
        }

        private void ShowRechargeRewardedVideo()
        {
            // The refill uses the BatteryFifth stat bundle from the catalog. The rewarded ad is
            // loaded first and shown only after it loads. The recharge is applied only from the
            // reward callback, and a load failure shows a notification instead.
            CatalogStatBundle statBundle = game.catalog.GetCatalogStatBundleByID(StatBundleID.BatteryFifth.ToString());

            AdSystem.Instance.LoadRewardedBasedAd(() =>
            {
                AdSystem.Instance.ShowRewardedVideo(() =>
                {
                    ApplyBatteryRechargeSystem(statBundle);
                }, null);
            }, () => ShowAdFailedToLoadNotification());
        }

        private void ShowInGameNotifiactionsPanel(CatalogBundle prize)
        {
            // Builds one notification per bundled currency, with the amount as text. Example: a
            // prize of 50 CO and 2 WR gives "50" with the CO icon and "2" with the WR icon. Any
            // other currency code keeps the CO icon.
            System.Collections.Generic.List<Notification> notifications = new System.Collections.Generic.List<Notification>();

            prize.bundledCurrencies.ForEach((Currency c) =>
            {
                NotificationIconID icon = NotificationIconID.CO;

                switch (c.code)
                {
                    case CurrencyCode.CO:
                        icon = NotificationIconID.CO;
                        break;
                    case CurrencyCode.WR:
                        icon = NotificationIconID.WR;
                        break;
                }

                notifications.Add(new Notification(c.value.ToString(), icon));
            });

            currentVehicleController.vehicleVFXController.inGameNotificationsPanelController.Show(currentVehicleController.transform, notifications);
        }
    }
}
