using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The IAP shop (coin and XP bundles for wrenches, IAP items over the billing stand-in, restore,
/// return) and the ads (banner, interstitial, rewarded videos, failed loads).
/// </summary>
public class ShopTests : GameTest
{
    static readonly string[] FullList = { "Coins500", "Coins2000", "Wrenches100", "Wrenches500", "XP1000", "XP3000" };

    [Fact]
    public void ShopListsCoinBundlesThenIAPItemsByValueThenXPBundlesAboveThePlayersXP()
    {
        BootWithCar();
        OpenShop("wrenchesPanelController");
        Assert.Equal(FullList, ShownItems());
        var prices = ShownPanels().Select(p => Get<Text>(p, "priceText").text).ToList();
        Assert.Equal(new[] { "50 WR", "150 WR" }, prices.Take(2));
        Assert.Equal(new[] { "100 WR", "250 WR" }, prices.Skip(4));
        Assert.Equal(Game.catalog.iapItems.OrderBy(i => i.BundledCurrency.value).Select(i => i.localizedPriceString), prices.Skip(2).Take(2));
        Assert.All(prices.Skip(2).Take(2), price => Assert.StartsWith("$", price));
        Click(View.iapsPanelController, "returnButton");
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // From the level setup: only the track whose licence the player lacks offers unlock.
        EnterSpot(MapSpotID.RacingTrack);
        RunUntilState("LevelSetupState");
        var tracks = Get<List<TrackPanelController>>(View.levelSetupScreenController, "trackPanelControllers");
        Assert.False(Get<Button>(tracks[0], "unlockButton").gameObject.activeSelf);
        Click(tracks[1], "unlockButton");
        Assert.Equal("IAPsState", HostGame.CurrentStateName);

        // Once the player's XP reaches a bundle's, that bundle leaves the list and its panel hides.
        StandInBilling.PayNextPurchase();
        Buy("Wrenches100");
        Buy("XP1000");
        Assert.Equal(1000, Game.player.currencies.xp.value);
        Assert.Equal(1000, ServerBalance("XP"));
        Assert.Equal(FullList.Where(id => id != "XP1000"), ShownItems());
        Assert.Equal(5, ShownPanels().Count);
        Click(View.playerPanelController, "returnButton");
        Assert.Equal("LevelSetupState", HostGame.CurrentStateName);
        Assert.False(Get<Button>(tracks[1], "unlockButton").gameObject.activeSelf);
    }

    [Fact]
    public void CoinBundleTradesWrenchesForCoinsOnlyWhenThePlayerHasEnough()
    {
        BootWithCar();
        int coins = Game.player.currencies.coins.value;
        OpenShop("coinsPanelController");
        Buy("Coins500");
        AssertNotice("NOT ENOUGH WRENCHES", "You need more wrenches to buy 500 Coins.");
        StandInBilling.PayNextPurchase();
        Buy("Wrenches100");

        Buy("Coins2000");
        AssertNotice("NOT ENOUGH WRENCHES", "You need more wrenches to buy 2000 Coins.");
        AssertBalances(coins, 100);

        Buy("Coins500");
        AssertNotice("BUNDLE BOUGHT", "500 coins added.");
        AssertBalances(coins + 500, 50);
        Assert.Equal(FullList, ShownItems());
        Engine.Run(2);
        Assert.Equal((coins + 500).ToString(), Get<Text>(Get<PlayerStatPanelController>(View.playerPanelController, "coinsPanelController"), "text").text);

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
        Assert.DoesNotContain("\"noAds\":true", ServerUserData());
        // The notification's action asks for a rating.
        View.notificationsPanelController.OnPointerClick(new PointerEventData(EventSystem.current));
        Assert.True(View.rateUsPanelController.IsActive);

        // The store's answer pays one purchase only.
        Buy("Wrenches100");
        AssertBalances(Game.player.currencies.coins.value, 100);

        StandInBilling.PayNextPurchase();
        Buy("Wrenches500");
        AssertBalances(Game.player.currencies.coins.value, 600);
        Assert.True(Game.player.data.userData.noAds);
        Assert.Contains("\"noAds\":true", ServerUserData());

        // Restore finds nothing. This build hides the restore panel (as on Android), so its button
        // is pressed through its click event.
        Assert.False(Get<GameObject>(View.iapsPanelController, "restorePurchasesPanel").activeSelf);
        Get<Button>(View.iapsPanelController, "restorePurchasesButton").onClick.Invoke();
        Assert.Contains("IAPs: purchases restored.", logs);
        AssertBalances(Game.player.currencies.coins.value, 600);

        // The next start (after the app was closed) keeps noAds and the wrenches.
        Engine.Quit();
        Boot();
        Assert.True(Game.player.data.userData.noAds);
        Assert.Equal(600, Game.player.currencies.wrenches.value);
    }

    [Fact]
    public void ReturnShowsInterstitialUnlessPurchaseThisSessionOrNoAds()
    {
        BootWithCar();
        OpenShop("coinsPanelController");
        Assert.True(ReturnShowsInterstitial(() => Click(View.iapsPanelController, "returnButton")));
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // A declined purchase is no purchase.
        OpenShop("coinsPanelController");
        Buy("Wrenches100");
        Assert.True(ReturnShowsInterstitial(() => Click(View.playerPanelController, "returnButton")));

        OpenShop("coinsPanelController");
        StandInBilling.PayNextPurchase();
        Buy("Wrenches500");
        Assert.False(ReturnShowsInterstitial(() => Click(View.playerPanelController, "returnButton")));
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // Next session: no purchase yet, but noAds.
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
        Assert.False(Banner.StandInIsShown);
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        Assert.False(Banner.StandInIsShown);
    }

    [Fact]
    public void RewardedVideosPayFreeCoinsAndRechargesAndAFailedLoadShowsTheNotification()
    {
        BootWithCar();
        int coins = Game.player.currencies.coins.value;
        var battery = Game.player.customizationData.GetVehicleDataByID(Game.level.vehicleID.ToString()).stats.Battery;

        Click(View.playerPanelController, "pauseButton");
        Click(View.mapScreenController, "freeCoinsButton");
        Engine.Run(0.2f);
        Assert.Equal(coins + 100, Game.player.currencies.coins.value);
        Assert.Equal(coins + 100, ServerBalance("CO"));

        // A recharge station adds a fifth of the battery after its countdown and the video; another
        // car's collider is ignored.
        Click(View.mapScreenController, "returnButton");
        battery.value = 300;
        var rival = new GameObject("Rival") { layer = 9 }.AddComponent<Collider>();
        Spot(MapSpotID.Recharge01).gameObject.SendMessage("OnTriggerEnter", rival);
        Engine.Run(4);
        Assert.InRange(battery.value, 290, 300);
        EnterSpot(MapSpotID.Recharge01);
        Engine.Run(4);
        Assert.InRange(battery.value, 410, 420);

        MobileAds.StandInFailLoads = true;
        Spot(MapSpotID.Recharge01).gameObject.SendMessage("OnTriggerExit", CarCollider);
        EnterSpot(MapSpotID.Recharge01);
        Engine.Run(4);
        AssertNotice("NO VIDEO", "The video could not be loaded. Try again later.");
        Assert.InRange(battery.value, 405, 416);
        View.notificationsPanelController.OnPointerClick(new PointerEventData(EventSystem.current));
        Click(View.playerPanelController, "pauseButton");
        Click(View.mapScreenController, "freeCoinsButton");
        Engine.Run(0.2f);
        AssertNotice("NO VIDEO", "The video could not be loaded. Try again later.");
        Assert.Equal(coins + 100, Game.player.currencies.coins.value);
    }

    [Fact]
    public void RewardedContinueResumesACheckpointsRunOnlyWhenTheVideoLoads()
    {
        BootWithCar();
        Click(View.playerPanelController, "pauseButton");
        Click(View.mapScreenController, "offRoadButton");
        RunUntilState("LevelSetupState");
        Click(View.levelSetupScreenController, "playButton");
        RunUntilState("CheckpointsPlayState");
        Assert.True(Engine.RunUntil(() => HostGame.CurrentStateName == "CheckpointsCompleteState", 40, 0.5f));

        MobileAds.StandInFailLoads = true;
        Click(View.checkpointsCompleteScreenController, "continueButton");
        Engine.Run(1);
        Assert.Equal("CheckpointsCompleteState", HostGame.CurrentStateName);

        MobileAds.StandInFailLoads = false;
        Click(View.checkpointsCompleteScreenController, "continueButton");
        RunUntilState("ContinueState", 1);
        RunUntilState("CheckpointsPlayState", 6);
        Assert.InRange(Game.level.play.checkpointsData.remainingTime, 9000, 10000);
    }

    public override void Dispose()
    {
        MobileAds.StandInFailLoads = false;
        base.Dispose();
    }

    static string ServerUserData()
    {
        string value = null;
        PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { PlayerData.UserDataKey } }, r => value = r.Data[PlayerData.UserDataKey].Value, e => { });
        return value;
    }

    static BannerView Banner => Get<BannerView>(AdSystem.Instance, "bannerView");

    static Collider CarCollider => LevelController.Instance.vehiclesController.currentVehicleController.GetComponent<Collider>();

    static MapSpotController Spot(MapSpotID id)
    {
        var map = (StageMapController)LevelController.Instance.GetStageControllerByStageID(StageID.Map);
        return map.GetMapSpotControllerByMapSpotID(id);
    }

    static void EnterSpot(MapSpotID id)
    {
        Spot(id).gameObject.SendMessage("OnTriggerEnter", CarCollider);
    }

    static void OpenShop(string currencyPanel)
    {
        Click(Get<PlayerStatPanelController>(View.playerPanelController, currencyPanel), "button");
        Assert.Equal("IAPsState", HostGame.CurrentStateName);
    }

    static List<IAPsItemPanelController> ShownPanels()
    {
        return Get<List<IAPsItemPanelController>>(View.iapsPanelController, "itemPanelControllers").Where(p => p.IsActive).ToList();
    }

    static List<string> ShownItems()
    {
        return ShownPanels().Select(p => Get<CatalogItem>(p, "catalogItem").id).ToList();
    }

    static void Buy(string id)
    {
        Click(ShownPanels().First(p => Get<CatalogItem>(p, "catalogItem").id == id), "purchaseButton");
    }

    static void AssertNotice(string title, string content)
    {
        Assert.True(View.notificationsPanelController.IsActive);
        Assert.Equal(title, Get<Text>(View.notificationsPanelController, "title").text);
        Assert.Equal(content, Get<Text>(View.notificationsPanelController, "content").text);
    }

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
        Engine.Run(1);
        Assert.True(interstitial.IsLoaded());
        pressReturn();
        return !interstitial.IsLoaded();
    }
}
