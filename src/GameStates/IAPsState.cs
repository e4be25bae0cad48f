/*
 * Runs the shop: it shows the IAPs panel for the player and catalog and sends purchase buttons
 * down one of two paths. IAP items go through the store, and currency bundles are bought with
 * in-game currency at once. When the store raises ProcessPurchaseEvent, the item is granted and a
 * notification is shown. Return goes back to the previous state and may show an interstitial.
 * Failed promises from the purchase systems are logged as UnityException.
 */
using UnityEngine;
using GameStates;

namespace GameStates
{
    public class IAPsState : BaseState
    {
        // BaseState
        public override void Enter()
        {
            base.Enter();

            ShowPlayerPanelController(PlayerPanelState.Menus);

            iapsPanelController.Show(game.player, game.catalog);
        }

        public override void Exit()
        {
            base.Exit();

            iapsPanelController.Hide();
        }

        // Events
        public void OnReturnButtonClickEvent()
        {
            // The ad request comes before leaving, and ShowInterstitialVideo skips it after a
            // purchase this session or for noAds players.
            ShowInterstitialVideo();
            gameController.PreviousState();
        }

        public void OnProcessPurchaseEvent(string iapItemID)
        {
            // The item is looked up by the ID the store reports for the processed purchase.
            CatalogIAPItem catalogIAPItem = game.catalog.GetIAPItemByID(iapItemID) as CatalogIAPItem;

            // This session flag suppresses the interstitial on return.
            game.session.hasMadePurchase = true;

            // The notification shows the bundled currency amount, and its action opens the rate-us
            // panel.
            notificationsPanelController.Show(new Notification(MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.IAPPurchase.Title"),
                                              MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.IAPPurchase.Content", catalogIAPItem.BundledCurrency.value.ToString()),
             () => rateUsPanelController.Show()));
            // Granting starts after the notification is queued; it does not wait for the player to
            // dismiss it.
            ApplyIAPSystems(catalogIAPItem);
        }

        public void OnPurchaseButtonClickEvent(CatalogItem catalogItem)
        {
            // IAP items are granted later through OnProcessPurchaseEvent once the store completes
            // the purchase. Currency bundles are handled here directly, and other item classes are
            // ignored.
            switch (catalogItem.itemClass)
            {
                case ItemClass.IAPItem:
                    MonoBehaviourSingleton<IAPsSystem>.Instance.InitiatePurchase(catalogItem.id);
                    break;
                case ItemClass.CurrencyBundle:
                    ApplyCurrencyBundlePurchaseSystem(catalogItem as CatalogBundle);
                    break;
            }
        }

        public void OnRestorePurchasesButtonClickEvent()
        {
            AnalyticsSystem.LogEvent("restore_purchases_event");
            // A restore result is logged as a warning and a failure as an exception; nothing else
            // in the state changes.
            MonoBehaviourSingleton<IAPsSystem>.Instance.RestorePurchases()
                                                       .Then(Debug.LogWarning)
                                                       .Catch(ex =>
                                                       {
                                                           Debug.LogException(new UnityException(ex.Message));
                                                       });
        }

        // Commands
        protected override void AddListeners()
        {
            base.AddListeners();

            PlayerPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            IAPsPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
			// Store purchase events reach this state through this subscription, which
			// RemoveListeners removes.
			IAPsSystem.ProcessPurchaseEvent += OnProcessPurchaseEvent;
            IAPsItemPanelController.PurchaseButtonClickEvent += OnPurchaseButtonClickEvent;
            IAPsPanelController.RestorePurchasesButtonClickEvent += OnRestorePurchasesButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            PlayerPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            IAPsPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
			IAPsSystem.ProcessPurchaseEvent -= OnProcessPurchaseEvent;
            IAPsItemPanelController.PurchaseButtonClickEvent -= OnPurchaseButtonClickEvent;
            IAPsPanelController.RestorePurchasesButtonClickEvent -= OnRestorePurchasesButtonClickEvent;
        }

        // Private
        private void ApplyIAPSystems(CatalogIAPItem iapItem)
        {
            // The item grant and the no-ads grant run independently, so a failure in one does not
            // stop the other. No-ads is applied only for items that NoAdsSystem.CanApply accepts.
            IAPItemPurchaseSystem.Apply(iapItem, game.player)
                                 .Catch(ex =>
                                 {
                                     Debug.LogException(new UnityException(ex.Message));
                                 });

            if (NoAdsSystem.CanApply(iapItem))
            {
                NoAdsSystem.Apply(game.player.data)
                           .Catch(ex =>
                           {
                               Debug.LogException(new UnityException(ex.Message));
                           });
            }
        }

        private void ApplyCurrencyBundlePurchaseSystem(CatalogBundle catalogBundle)
        {
            // The success notification appears before Apply resolves, and the panel is redrawn
            // only on success so balances update.
            if (CatalogBundlePurchaseSystem.CanApply(catalogBundle, game.player))
            {
                notificationsPanelController.Show(new Notification(MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.CurrencyBundlePurchase.Title"),
                                             MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("IAP." + catalogBundle.id + ".Description")));
                CatalogBundlePurchaseSystem.Apply(catalogBundle, game.player)
                                           .Then(() =>
                                           {
                                               iapsPanelController.Show(game.player, game.catalog);
                                           })
                                           .Catch(ex =>
                                           {
                                               Debug.LogException(new UnityException(ex.Message));
                                           });
            }
            else
            {
                // The refusal names the bundle by its display name.
                notificationsPanelController.Show(new Notification(MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.NotEnoughWrenches.Title"),
                                                  MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.NotEnoughWrenches.Content", catalogBundle.displayName)));
            }
        }

        private void ShowInterstitialVideo()
        {
            // Shows an interstitial only when nothing was bought this session and the player does
            // not have noAds.
            if (game.session.hasMadePurchase == false && game.player.data.userData.noAds == false)
                MonoBehaviourSingleton<AdSystem>.Instance.ShowInterstitialVideo();
        }
    }
}
