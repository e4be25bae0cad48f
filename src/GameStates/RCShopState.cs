/*
 * Runs the vehicle shop. Enter shows the shop screen with the catalog and the player, adding the
 * player panel only if it is not already up, and Exit hides the loader and may play an
 * interstitial. Picking a vehicle swaps the displayed car in place. The buy button drives an
 * asynchronous unlock that updates game.level, the saved player state, currencies and inventory in
 * a promise chain before redrawing the shop. The loader is shown when an unlock starts and hidden
 * on every success, failure and refusal path.
 */
using Facebook.Unity;
using UnityEngine;

namespace GameStates
{
    public class RCShopState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            // Skipped when the panel is already active, so coming from a state that left it up
            // does not show it again.
            if (!playerPanelController.IsActive)
            {
                ShowPlayerPanelController(PlayerPanelState.Menus);
            }

            rcShopScreenController.Show(game.catalog, game.player);
        }

        public override void Exit()
        {
            base.Exit();

            // Hides the loader even if an unlock is still pending when the state exits.
            loaderController.Hide();

            ShowExitPromoPanel();
        }

        public void OnReturnButtonClickEvent()
        {
            if (rcShopScreenController.IsVehicleSelectionPanelActive)
            {
                // From the vehicle selection panel, return fades out over 1 second to MapInitState
                // and hands rcShopScreenController.Hide to the transition. From any other panel,
                // it goes back to vehicle selection instead of leaving.
                gameController.ToTransitionState(new TransitionData(TransitionType.FadeOut, typeof(MapInitState).ToString(), 1f, rcShopScreenController.Hide));
            }
            else
            {
                rcShopScreenController.OnVehicleSelectionButtonClickEvent();
            }
        }

        public void OnVehicleButtonClickEvent(int index)
        {
            // The pose is read before the current vehicle is hidden, so the newly picked vehicle
            // stands where the old one stood, or where the map places a car when none stands yet.
            Transform poseTransform = currentVehicleController != null ? currentVehicleController.transform : currentStageController.spawnPoints[0];
            Pose vehiclePose = new Pose(poseTransform.position, poseTransform.rotation.eulerAngles);

            levelController.vehiclesController.Hide();

            // The button index is cast straight to VehicleID, so shop buttons must be ordered like
            // the VehicleID values: index 0 maps to the VehicleID whose value is 0.
            game.level.vehicleID = (VehicleID)index;

            levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData);

            // Places the vehicle just shown at the pose captured above.
            currentVehicleController.ToIdleState(vehiclePose);

            rcShopScreenController.Show(game.catalog, game.player);
        }

        public void OnBuyButtonClickEvent(CatalogItemState catalogItemState, CatalogVehicle catalogVehicle)
        {
            // Only the Unlock state is handled; any other CatalogItemState passes through the
            // switch and does nothing.
            switch (catalogItemState)
            {
                case CatalogItemState.Unlock:
                    ApplyVehicleUnlockingSystem(catalogItemState, catalogVehicle);
                    break;
            }
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            PlayerPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            RCShopVehiclePanelController.BuyButtonClickEvent += OnBuyButtonClickEvent;
            RCShopScreenController.VehicleButtonClickEvent += OnVehicleButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            PlayerPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            RCShopVehiclePanelController.BuyButtonClickEvent -= OnBuyButtonClickEvent;
            RCShopScreenController.VehicleButtonClickEvent -= OnVehicleButtonClickEvent;
        }

        private void ApplyVehicleUnlockingSystem(CatalogItemState catalogItemState, CatalogVehicle catalogVehicle)
        {
            loaderController.Show();

            // CanApply is given the player as well as the vehicle, while Apply takes only the
            // vehicle.
            if (VehicleUnlockingSystem.CanApply(game.player, catalogVehicle))
            {
                VehicleUnlockingSystem.Apply(catalogVehicle).Then(() =>
                {
                    // The unlocked notification appears once the unlock completes, and only once
                    // the initial tutorial is done.
                    if (game.player.data.achievementsStateData.IsInitialTutorialComplete)
                    {
                        ShowVehicleUnlockedNotification(catalogVehicle);
                    }

                    // The unlocked car becomes the vehicle for the current level as soon as the
                    // unlock succeeds.
                    game.level.vehicleID = catalogVehicle.ID;
                    // The bought car is saved as the player's car, as the garage's selection is.
                    game.player.data.stateData.vehicleID = catalogVehicle.ID;
                    // The price comes off the local currency balance only on this success path.
                    game.player.currencies.SubstractCurrency(catalogVehicle.price);

                    // The inventory is fetched again so the redraw below sees the newly owned
                    // vehicle.
                    InventoryService.GetInventory().Then(inventory =>
                    {
                        game.player.inventory = inventory;

                        // The redraw is skipped if the player has left the shop before the
                        // inventory arrives.
                        if (IsCurrentState)
                        {
                            rcShopScreenController.Show(game.catalog, game.player);
                        }

                        loaderController.Hide();

                    }).Catch(ex => { Debug.LogException(new UnityException(ex.Message)); loaderController.Hide(); });
                })
                .Catch(ex => { Debug.LogException(new UnityException(ex.Message)); loaderController.Hide(); });
            }
            else
            {
                // When the unlock is refused, the shop is redrawn as it was and nothing is
                // charged.
                rcShopScreenController.Show(game.catalog, game.player);
                loaderController.Hide();
            }
        }

        private void ShowVehicleUnlockedNotification(CatalogVehicle catalogVehicle)
        {
            // Accepting the notification fades out over 1 second to GarageInitState and hides the
            // shop screen.
            notificationsPanelController.Show(new Notification(LocalizationSystem.Instance.Localize("Notification.VehicleUnlocked.Title"), LocalizationSystem.Instance.Localize("Notification.VehicleUnlocked.Content", catalogVehicle.displayName),
                () => gameController.ToTransitionState(new TransitionData(TransitionType.FadeOut, typeof(GarageInitState).ToString(), 1f, rcShopScreenController.Hide))));
        }

        private void ShowExitPromoPanel()
        {
            // No interstitial is shown while the initial tutorial is unfinished, nor for noAds
            // players.
            if (!game.player.data.achievementsStateData.IsInitialTutorialComplete)
            {
                return;
            }

            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowInterstitialVideo();
            }
        }
    }
}
