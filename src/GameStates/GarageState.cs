/*
 * Runs the garage screen around a GarageCart whose currentVehicleData holds pending
 * customizations, kits and recharges for preview. Button events from the garage panels are
 * subscribed in AddListeners and unsubscribed in RemoveListeners. Each handler edits the cart,
 * redraws the vehicle through vehiclesController.Show and moves garageScreenController between
 * panels. Changes are charged only through ApplyVehicleCustomizationSystem. On Exit the chosen
 * vehicle ID is written to the player's state data, and a rate-us panel or an interstitial ad may
 * be shown.
 */
using System;
using System.Linq;
using GameStates;

namespace GameStates
{
    public class GarageState : BaseState
    {
        // Public Properties
        public GarageCart cart = new GarageCart();

        // BaseState
        public override void Enter()
        {
            base.Enter();

            // The cart starts from the level's current vehicle and its data, so the preview
            // matches what the player owns.
            cart.Init(game.level.vehicleID, currentVehicleData, game.catalog);

            ShowCurrentVehicle();

            // The player panel is shown only if it is not already active, which avoids re-showing
            // it when coming back from another state.
            if (playerPanelController.IsActive == false)
                ShowPlayerPanelController(PlayerPanelState.Menus);

            SetVehicleStatsPanelActive(false);
        }

        public override void Exit()
        {
            base.Exit();

            garageScreenController.Hide();

            // Saves the vehicle selected in the garage to the player's data as the garage closes.
            game.player.data.stateData.vehicleID = game.level.vehicleID;

            ShowExitPromoPanel();
        }

        // Events
        public void OnReturnButtonClickEvent()
        {
            SetVehicleStatsPanelActive(false);

            // On the vehicle selection panel, return leaves the garage for the map with a fade. On
            // any other panel it discards pending cart edits, redraws the vehicle and goes back to
            // vehicle selection.
            switch (garageScreenController.currentScreenState)
            {
                case GarageScreenState.VehicleSelectionPanel:
                    gameController.ToTransitionState(new TransitionData(TransitionType.FadeInFadeOut, typeof(MapInitState).ToString()));
                    break;
                default:
                    cart.Reset();
                    ShowCurrentVehicle();
                    garageScreenController.ToVehicleSelectionState();
                    SetVehicleStatsPanelActive(false);
                    garageScreenController.currentScreenState = GarageScreenState.VehicleSelectionPanel;
                    break;
            }
        }

        public void OnVehicleSelectionButtonClickEvent(VehicleID vehicleID)
        {
            // The level's vehicle ID is set first, because both cart.Init and ShowCurrentVehicle
            // read it.
            game.level.vehicleID = vehicleID;
            cart.Init(game.level.vehicleID, currentVehicleData, game.catalog);
            ShowCurrentVehicle();
        }

        public void ShowCurrentVehicle()
        {
            // Draws from the cart's data rather than currentVehicleData, so pending edits are
            // visible.
            levelController.vehiclesController.Show(game.level.vehicleID, cart.currentVehicleData, false);
            // The vehicle is placed at the first spawn point only when it is not already active,
            // so a redraw does not move an active vehicle.
            if (currentVehicleController.IsActive == false)
                currentVehicleController.ToIdleState(currentStageController.spawnPoints[0]);

            garageScreenController.Show(game.player, game.level, game.catalog, cart, currentVehicleController);
        }

        public void OnCustomizationPanelSelectButtonClickEvent(VehicleCustomization vehicleCustomization)
        {
            // Only the cart's data changes here; nothing is charged until the cart panel's apply
            // button is pressed.
            cart.currentVehicleData.customizations.SetCustomization(vehicleCustomization);
            levelController.vehiclesController.Show(game.level.vehicleID, cart.currentVehicleData, false);
        }

        public void OnCustomizationPanelClearButtonClickEvent(PartID partID)
        {
            // Each customization of the part is restored to the catalog's entry with the same ID
            // for this vehicle, through ResetCustomization.
            cart.currentVehicleData.customizations.GetCustomizationsByPartID(partID).ForEach(customization =>
            {
                ResetCustomization(customization.ID);
            });
            levelController.vehiclesController.Show(game.level.vehicleID, cart.currentVehicleData, false);
            garageScreenController.ToCustomizationsState();
        }

        public void OnCustomizationPanelReturnButtonClickEvent()
        {
            garageScreenController.ToCustomizationsState();
        }

        public void OnRechargeButtonClickEvent()
        {
            garageScreenController.ToRechargesState();
            SetVehicleStatsPanelActive(true);
        }

        public void OnCartPanelApplyButtonClickEvent()
        {
            // Both panels apply through the same customization system; in any other screen state
            // apply does nothing.
            switch (garageScreenController.currentScreenState)
            {
                case GarageScreenState.CustomizationsPanel:
                    ApplyVehicleCustomizationSystem();
                    break;
                case GarageScreenState.UpgradesPanel:
                    ApplyVehicleCustomizationSystem();
                    break;
            }
        }

        public void OnKitPanelSelectButtonClickEvent(VehicleKitID vehicleKitID)
        {
            // The kit is stored as a stat named after StatID.Kit whose value is the kit's enum
            // integer.
            cart.currentVehicleData.stats.SetStat(new Stat(StatID.Kit.ToString(), (int)vehicleKitID));
            garageScreenController.ToUpgradesState();
        }

        public void OnRechargePanelSelectButtonClickEvent(StatBundleID statBundleID)
        {
            CatalogStatBundle catalogStatBundle = game.catalog.GetCatalogStatBundleByID(statBundleID.ToString());

            // Battery recharge has its own handler. Any other bundle is applied only when CanApply
            // accepts the player's coins against the catalog bundle.
            switch (statBundleID)
            {
                case StatBundleID.BatteryRecharge:
                    OnBatteryRechargeButtonClickEvent();
                    break;
                default:
                    if (VehicleBatteryRechargeSystem.CanApply(game.player.currencies.coins, catalogStatBundle))
                        ApplyBatteryRechargeSystem(catalogStatBundle);
                    break;
            }
        }

        public void OnCustomizationsPanelClearAllButtonClickEvent()
        {
            cart.Reset();
            ShowCurrentVehicle();
            // The screen state is set before ToCustomizationsState, so later return and apply
            // handlers see the customizations panel.
            garageScreenController.currentScreenState = GarageScreenState.CustomizationsPanel;
            garageScreenController.ToCustomizationsState();
        }

        // Commands
        protected override void AddListeners()
        {
            base.AddListeners();

            // OnReturnButtonClickEvent is bound to four return events. RemoveListeners must mirror
            // every line here, or handlers stay attached after the state exits.
            PlayerPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            GarageVehiclePanelController.SelectButtonClickEvent += OnVehicleSelectionButtonClickEvent;
            GarageVehicleSelectionPanelController.RechargeButtonClickEvent += OnRechargeButtonClickEvent;
            GarageCustomizationsPanelController.ClearAllButtonClickEvent += OnCustomizationsPanelClearAllButtonClickEvent;
            GarageCustomizationPanelController.SelectButtonClickEvent += OnCustomizationPanelSelectButtonClickEvent;
            GarageCustomizationPanelController.ClearButtonClickEvent += OnCustomizationPanelClearButtonClickEvent;
            GarageCustomizationPanelController.ReturnButtonClickEvent += OnCustomizationPanelReturnButtonClickEvent;
            GarageKitPanelController.SelectButtonClickEvent += OnKitPanelSelectButtonClickEvent;
            GarageCartPanelController.ApplyButtonClickEvent += OnCartPanelApplyButtonClickEvent;
            GarageRechargePanelController.SelectButtonClickEvent += OnRechargePanelSelectButtonClickEvent;
            GarageRechargesPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            GarageUpgradesPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            GarageCustomizationsPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            PlayerPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            GarageVehiclePanelController.SelectButtonClickEvent -= OnVehicleSelectionButtonClickEvent;
            GarageVehicleSelectionPanelController.RechargeButtonClickEvent -= OnRechargeButtonClickEvent;
            GarageCustomizationsPanelController.ClearAllButtonClickEvent -= OnCustomizationsPanelClearAllButtonClickEvent;
            GarageCustomizationPanelController.SelectButtonClickEvent -= OnCustomizationPanelSelectButtonClickEvent;
            GarageCustomizationPanelController.ClearButtonClickEvent -= OnCustomizationPanelClearButtonClickEvent;
            GarageCustomizationPanelController.ReturnButtonClickEvent -= OnCustomizationPanelReturnButtonClickEvent;
            GarageKitPanelController.SelectButtonClickEvent -= OnKitPanelSelectButtonClickEvent;
            GarageCartPanelController.ApplyButtonClickEvent -= OnCartPanelApplyButtonClickEvent;
            GarageRechargePanelController.SelectButtonClickEvent -= OnRechargePanelSelectButtonClickEvent;
            GarageRechargesPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            GarageUpgradesPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            GarageCustomizationsPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
        }

        // Private
        private void ApplyVehicleCustomizationSystem(Action onApply = null)
        {
            if (VehicleCustomizationSystem.CanApply(cart, game.player))
            {
                // The flag is set before Apply resolves; ShowExitPromoPanel reads it on Exit.
                game.session.hasMadeACustomization = true;
                VehicleCustomizationSystem.Apply(cart, game.player)
                                          .Then(() =>
                                          {
                                              if (onApply != null)
                                                  onApply();
                                          });
            }
            else
            {
                notificationsPanelController.Show(new Notification(MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.NotEnoughCoins.Title"),
                                                  MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.NotEnoughCoins.Content"),
                                                  () =>
                                                      gameController.ToIAPsState()));
            }
        }

        private void ResetCustomization(VehicleCustomizationID id)
        {
            // The catalog's entry for this vehicle, looked up by the vehicle ID's string, provides
            // the customization to put back into the cart.
            VehicleCustomization vehicleCustomization = game.catalog.GetVehicleByID(game.level.vehicleID.ToString()).data.customizations.GetCustomizationByID(id);
            cart.currentVehicleData.customizations.SetCustomization(vehicleCustomization);
        }

        private void ShowExitPromoPanel()
        {
            // Nothing is shown until the initial tutorial is complete and no tutorial scenes
            // remain.
            if (game.player.data.achievementsStateData.IsInitialTutorialComplete == false || game.tutorialScenes.Any() == true) return;

			// The rate-us panel takes priority, and clearing the flag means one customization
			// triggers it only once. Otherwise an interstitial is shown only to players without
			// noAds.
			if (game.session.hasMadeACustomization)
			{
                rateUsPanelController.Show();
                game.session.hasMadeACustomization = false;
			}
            else if (game.player.data.userData.noAds == false)
                MonoBehaviourSingleton<AdSystem>.Instance.ShowInterstitialVideo();
        }
    }
}
