/*
 * Drives the shop and the ads through the same game flow as the race tests. The shop is opened
 * from a currency panel on the player panel; items are bought by pressing a shown panel's purchase
 * button, found by catalog item ID. Each purchase is then checked by comparing local and server
 * balances together, reading notice texts and following state changes. IAP items are paid only
 * after StandInBilling.PayNextPurchase, and the interstitial and banner are read from AdSystem's
 * private fields.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The IAP shop (coin and XP bundles for wrenches, IAP items over the billing stand-in, restore,
/// return) and the ads (banner, interstitial).
/// </summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Expected order of the shown items: coin bundles, then IAP items by value, then XP bundles.
    /// </summary>
    static readonly string[] FullList = { "Coins500", "Coins2000", "Wrenches100", "Wrenches500", "XP1000", "XP3000" };

    [Fact]
    public void ShopListsCoinBundlesThenIAPItemsByValueThenXPBundlesAboveThePlayersXP()
    {
        BootWithCar();
        OpenShop("wrenchesPanelController");
        Assert.Equal(FullList, ShownItems());
        var prices = ShownPanels().Select(p => Get<Text>(p, "priceText").text).ToList();
        // Coin bundles and XP bundles are priced in wrenches ("WR"); the two IAP items in the
        // middle show the catalog's localized prices, ordered by bundled amount.
        Assert.Equal(new[] { "50 WR", "150 WR" }, prices.Take(2));
        Assert.Equal(new[] { "100 WR", "250 WR" }, prices.Skip(4));
        Assert.Equal(Game.catalog.iapItems.OrderBy(i => i.BundledCurrency.value).Select(i => i.localizedPriceString), prices.Skip(2).Take(2));
        Assert.All(prices.Skip(2).Take(2), price => Assert.StartsWith("$", price));
        Click(View.iapsPanelController, "returnButton");
        // The shop's return goes back to the map when the shop was opened from the map.
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // From the level setup: only the track whose licence the player lacks offers unlock.
        EnterSpot(MapSpotID.RacingTrack);
        RunUntilState("LevelSetupState");
        var tracks = Get<List<TrackPanelController>>(View.levelSetupScreenController, "trackPanelControllers");
        Click(tracks[1], "unlockButton");
        Assert.Equal("IAPsState", HostGame.CurrentStateName);

        // Once the player's XP reaches a bundle's, that bundle leaves the list and its panel hides.
        StandInBilling.PayNextPurchase();
        // PayNextPurchase covers one purchase; the 100 wrenches from it then pay for XP1000.
        Buy("Wrenches100");
        Buy("XP1000");
        Assert.Equal(1000, Game.player.currencies.xp.value);
        Assert.Equal(1000, ServerBalance("XP"));
        // Once the player has 1000 XP, the XP1000 bundle is no longer shown, and the locked
        // track's unlock button hides.
        Assert.Equal(FullList.Where(id => id != "XP1000"), ShownItems());
        Click(View.playerPanelController, "returnButton");
        // When opened from the setup screen, the player panel's return goes back to the setup
        // screen.
        Assert.Equal("LevelSetupState", HostGame.CurrentStateName);
        Assert.False(Get<Button>(tracks[1], "unlockButton").gameObject.activeSelf);
    }

    [Fact]
    public void CoinBundleTradesWrenchesForCoinsOnlyWhenThePlayerHasEnough()
    {
        BootWithCar();
        int coins = Game.player.currencies.coins.value;
        OpenShop("coinsPanelController");
        StandInBilling.PayNextPurchase();
        Buy("Wrenches100");

        // Coins2000 costs 150 wrenches and the player has 100, so the purchase is refused and
        // neither balance moves.
        Buy("Coins2000");
        AssertNotice("NOT ENOUGH WRENCHES", "You need more wrenches to buy 2000 Coins.");
        AssertBalances(coins, 100);

        // Coins500 costs 50 wrenches: 100 − 50 leaves 50; coin bundles stay listed after purchase.
        Buy("Coins500");
        AssertNotice("BUNDLE BOUGHT", "500 coins added.");
        AssertBalances(coins + 500, 50);
        Assert.Equal(FullList, ShownItems());

        // Exactly the price is enough.
        Buy("Coins500");
        AssertBalances(coins + 1000, 0);
        Assert.Equal("IAPsState", HostGame.CurrentStateName);
    }

    [Fact]
    public void IAPItemIsGrantedOnlyWhenTheStorePaysAndNoAdsItemsSaveNoAds()
    {
        BootWithCar();
        OpenShop("wrenchesPanelController");
        // Without PayNextPurchase the purchase is declined: it is logged, no notice appears, and
        // no purchase is counted for the session.
        Buy("Wrenches500");
        Assert.Contains("IAPs: purchase of Wrenches500 failed: PaymentDeclined", logs);
        Assert.False(View.notificationsPanelController.IsActive);
        Assert.False(Game.session.hasMadePurchase);
        AssertBalances(Game.player.currencies.coins.value, 0);

        StandInBilling.PayNextPurchase();
        Buy("Wrenches100");
        AssertNotice("PURCHASE COMPLETE", "You got 100 wrenches.");
        AssertBalances(Game.player.currencies.coins.value, 100);
        Assert.False(Game.player.data.userData.noAds);
        // Wrenches100 is not a noAds item, so neither the local flag nor the server user data
        // records noAds.
        Assert.DoesNotContain("\"noAds\":true", ServerData(PlayerData.UserDataKey));
        // The notification's action asks for a rating.
        AcceptNotification();
        Assert.True(View.rateUsPanelController.IsActive);

        StandInBilling.PayNextPurchase();
        Buy("Wrenches500");
        // Wrenches500 adds 500 wrenches to the 100 already held and sets noAds both locally and on
        // the server.
        AssertBalances(Game.player.currencies.coins.value, 600);
        Assert.True(Game.player.data.userData.noAds);
        Assert.Contains("\"noAds\":true", ServerData(PlayerData.UserDataKey));

        // Restore finds nothing. This build hides the restore panel (as on Android), so its button
        // is pressed through its click event.
        Assert.False(Get<GameObject>(View.iapsPanelController, "restorePurchasesPanel").activeSelf);
        Get<Button>(View.iapsPanelController, "restorePurchasesButton").onClick.Invoke();
        Assert.Contains("IAPs: purchases restored.", logs);
        // Restoring finds no purchases to grant, so the balances stay at 600 wrenches.
        AssertBalances(Game.player.currencies.coins.value, 600);
    }

    [Fact]
    public void ReturnShowsInterstitialUnlessPurchaseThisSessionOrNoAds()
    {
        BootWithCar();
        OpenShop("coinsPanelController");
        // With no purchase this session, the return shows the loaded interstitial.
        Assert.True(ReturnShowsInterstitial(() => Click(View.iapsPanelController, "returnButton")));
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        OpenShop("coinsPanelController");
        StandInBilling.PayNextPurchase();
        Buy("Wrenches100");
        Assert.False(ReturnShowsInterstitial(() => Click(View.playerPanelController, "returnButton")));
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // A noAds item; next session: no purchase yet, but noAds.
        OpenShop("coinsPanelController");
        StandInBilling.PayNextPurchase();
        Buy("Wrenches500");
        // noAds is stored in the server user data, so after a new boot it still blocks the
        // interstitial even though hasMadePurchase starts false.
        Engine.Quit();
        Boot();
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        Assert.False(Game.session.hasMadePurchase);
        OpenShop("coinsPanelController");
        Assert.False(ReturnShowsInterstitial(() => Click(View.iapsPanelController, "returnButton")));
    }

    [Fact]
    public void BannerShowsOnMapMapMenuAndLevelSetupAndHidesOnLeavingUnlessNoAds()
    {
        BootWithCar();
        Assert.True(Banner.StandInIsShown);
        Click(View.playerPanelController, "pauseButton");
        // The pause button on the map leads to MapState, where the banner stays shown; it hides
        // while entering a track and shows again on the setup screen.
        Assert.Equal("MapState", HostGame.CurrentStateName);
        Assert.True(Banner.StandInIsShown);
        Click(View.mapScreenController, "racingButton");
        Assert.False(Banner.StandInIsShown);
        RunUntilState("LevelSetupState");
        Assert.True(Banner.StandInIsShown);
        OpenShop("coinsPanelController");
        Assert.False(Banner.StandInIsShown);

        StandInBilling.PayNextPurchase();
        Buy("Wrenches500");
        Click(View.playerPanelController, "returnButton");
        Assert.Equal("LevelSetupState", HostGame.CurrentStateName);
        // After a noAds purchase the banner stays hidden on the setup screen and the map.
        Assert.False(Banner.StandInIsShown);
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        Assert.False(Banner.StandInIsShown);
    }

    /// <summary>
    /// Read from AdSystem's private field, so the assertions track the instance AdSystem currently
    /// holds.
    /// </summary>
    static BannerView Banner => Get<BannerView>(AdSystem.Instance, "bannerView");

    static void OpenShop(string currencyPanel)
    {
        // Every currency panel's button opens the shop.
        Click(Get<PlayerStatPanelController>(View.playerPanelController, currencyPanel), "button");
        Assert.Equal("IAPsState", HostGame.CurrentStateName);
    }

    static List<IAPsItemPanelController> ShownPanels()
    {
        // Only active panels count, so an item whose panel is hidden is left out.
        return Get<List<IAPsItemPanelController>>(View.iapsPanelController, "itemPanelControllers").Where(p => p.IsActive).ToList();
    }

    static List<string> ShownItems()
    {
        return ShownPanels().Select(p => Get<CatalogItem>(p, "catalogItem").id).ToList();
    }

    static void Buy(string id)
    {
        // First throws if no shown panel carries the ID, so buying a hidden item fails the test.
        Click(ShownPanels().First(p => Get<CatalogItem>(p, "catalogItem").id == id), "purchaseButton");
    }

    static void AssertNotice(string title, string content)
    {
        Assert.True(View.notificationsPanelController.IsActive);
        Assert.Equal(title, Get<Text>(View.notificationsPanelController, "title").text);
        Assert.Equal(content, Get<Text>(View.notificationsPanelController, "content").text);
    }

    /// <summary>
    /// Checks coins and wrenches both locally and on the server, so a balance that changes in one
    /// place but not the other fails.
    /// </summary>
    static void AssertBalances(int coins, int wrenches)
    {
        Assert.Equal(coins, Game.player.currencies.coins.value);
        Assert.Equal(coins, ServerBalance("CO"));
        Assert.Equal(wrenches, Game.player.currencies.wrenches.value);
        Assert.Equal(wrenches, ServerBalance("WR"));
    }

    /// <summary>
    /// Whether the interstitial, loaded beforehand, was shown (and so left unloaded) by the return.
    /// </summary>
    static bool ReturnShowsInterstitial(System.Action pressReturn)
    {
        var interstitial = Get<InterstitialAd>(AdSystem.Instance, "interstitialAd");
        // Runs one second so the interstitial can load before its state is checked.
        Engine.Run(1);
        Assert.True(interstitial.IsLoaded());
        pressReturn();
        return !interstitial.IsLoaded();
    }
}
