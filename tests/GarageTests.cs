/*
 * Each test starts from BootWithCar, so a Classic car is owned and the game is driving on the map,
 * and then plays the garage or the RC shop through its on-screen buttons. The static helpers below
 * reach the garage screen's panels by field name, open parts by PartID index, and set colours
 * straight on the colour picker followed by one engine step. Prices are checked three ways: in the
 * cart total, in the game's coins, and in the server balance. SetCoins moves both balances at
 * once, so a purchase can be made affordable or not on demand. Server failures are forced with the
 * PLAYFAB_OFFLINE variable; the errors they log are cleared so that the base class's error check
 * in Dispose still passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using GameStates;
using GoogleMobileAds.Api;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The garage (entry, customizations, upgrades, cart, recharges, return) and the RC shop.
/// </summary>
public class GarageTests : GameTest
{
    static GarageScreenController Screen => View.garageScreenController;

    /// <summary>
    /// The cart lives on the GarageState component of the game controller, not on the screen, so it
    /// outlives the panels that edit it.
    /// </summary>
    static GarageCart Cart => Controller.GetComponent<GarageState>().cart;

    /// <summary>
    /// Reads a field of the garage screen by name and casts it to T; a wrong field name or type
    /// fails there, not at the later click.
    /// </summary>
    static T Panel<T>(string field) => Get<T>(Screen, field);

    static List<Button> Buttons(object owner, string field) => Get<List<Button>>(owner, field);

    static GarageVehicleSelectionPanelController Selection => Panel<GarageVehicleSelectionPanelController>("vehicleSelectionPanelController");

    static GarageCustomizationsPanelController Parts => Panel<GarageCustomizationsPanelController>("customizationsPanelController");

    static GarageCustomizationPanelController Part => Panel<GarageCustomizationPanelController>("customizationPanelController");

    static GaragePartCustomizationPanelController PartPanel => Get<GaragePartCustomizationPanelController>(Part, "partCustomizationPanelController");

    static GarageColorCustomizationPanelController ColorPanel => Get<GarageColorCustomizationPanelController>(Part, "colorCustomizationPanelController");

    static GarageUpgradesPanelController Upgrades => Panel<GarageUpgradesPanelController>("upgradesPanelController");

    /// <summary>
    /// The saved (applied) customization data of the Classic car, as opposed to the cart's working
    /// copy in Cart.currentVehicleData.
    /// </summary>
    static VehicleData Saved => Game.player.customizationData.GetVehicleDataByID("Classic");

    static int Coins => Game.player.currencies.coins.value;

    static void Back(object panel) => Click(panel, "returnButton");

    static void Apply() => Click(Panel<GarageCartPanelController>("cartPanelController"), "applyButton");

    /// <summary>
    /// The player's coins become this many, on the server and in the game (earned or spent elsewhere).
    /// </summary>
    static void SetCoins(int coins)
    {
        // The change is measured against the game's own coin value, so the server is assumed to
        // hold the same balance before the call.
        int change = coins - Coins;
        if (change > 0)
            PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest { VirtualCurrency = "CO", Amount = change }, r => { }, e => { });
        else
            PlayFabClientAPI.SubtractUserVirtualCurrency(new SubtractUserVirtualCurrencyRequest { VirtualCurrency = "CO", Amount = -change }, r => { }, e => { });
        // The server calls' results are ignored, so the game's value is set directly; tests then
        // check Coins and ServerBalance separately.
        Game.player.currencies.coins.SetValue(coins);
    }

    static void ToGarage()
    {
        EnterSpot(MapSpotID.Garage);
        RunUntilState("GarageState");
    }

    /// <summary>
    /// Opens a part's panel from the part list (ordered by PartID), first from the selection panel.
    /// </summary>
    static void OpenPart(PartID part, bool fromSelection = true)
    {
        // The part list is reached from the vehicle selection panel; pass false when the part list
        // is already open (for example after Back from a part).
        if (fromSelection)
            Click(Selection, "customizationsButton");
        // Buttons are indexed by the PartID value, so the list order must follow the enum order.
        Click(Buttons(Parts, "partButtons")[(int)part]);
    }

    static void PickPart(int index) => Click(Buttons(PartPanel, "partButtons")[index]);

    static void PickColor(float r, float g, float b)
    {
        // Setting CurrentColor stands for the player dragging the picker; the step that follows
        // lets the game handle the change, as Click does after a button press.
        Get<ColorPicker>(ColorPanel, "colorPicker").CurrentColor = new Color(r, g, b, 1);
        Engine.Step();
    }

    /// <summary>
    /// Reads one customization's string value, for example a part name such as Rim02 or a colour
    /// such as #0000FF.
    /// </summary>
    static string Value(VehicleData data, VehicleCustomizationID id) => data.customizations.GetCustomizationByID(id).value;

    [Fact]
    public void EntryBySpotOrMenuListsOwnedCarsAndSelectingOneRebuildsCart()
    {
        BootWithCar();
        // 1200 coins is just enough for the Raptor: the RC shop test sees 5000 drop to 3800 for
        // it.
        SetCoins(1200);
        EnterSpot(MapSpotID.RCShop);
        RunUntilState("RCShopState");
        BuyCar(VehicleID.Raptor);
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        ToGarage();
        var stage = LevelController.Instance.GetStageControllerByStageID(StageID.Garage);
        // Entering the garage puts the car on the garage stage's first spawn point.
        Assert.Equal(stage.spawnPoints[0].position, Car.transform.position);
        // A path position above zero means the dolly camera has started moving along its track.
        Assert.True(((CinemachineVirtualCamera)stage.cam).GetCinemachineComponent<CinemachineTrackedDolly>().m_PathPosition > 0);
        Assert.True(Selection.IsActive);
        var cars = Get<List<GarageVehiclePanelController>>(Selection, "vehiclePanelControllers");
        // Two panels are shown, one for each owned car (Classic and the Raptor just bought).
        Assert.Equal(2, cars.Count(c => c.IsActive));

        // The selected car's button does nothing; another makes its car the level's.
        Click(cars[1], "selectButton");
        Assert.Equal(VehicleID.Raptor, Game.level.vehicleID);
        Click(cars[0], "selectButton");
        Assert.Equal(VehicleID.Classic, Car.data.id);
        Assert.Equal(stage.spawnPoints[0].position, Car.transform.position);
        // The cart starts from the saved data object itself (same instance) and is rebuilt for the
        // newly selected car.
        Assert.Same(Saved, Cart.initialVehicleData);
        Assert.Equal("Classic", Cart.currentVehicleData.vehicleID);

        // Leaving keeps that car; the map menu's garage button enters again without a second scene.
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        Assert.Equal(VehicleID.Classic, Game.player.data.stateData.vehicleID);
        Click(View.playerPanelController, "pauseButton");
        RunUntilState("MapState");
        Click(View.mapScreenController, "garageButton");
        RunUntilState("GarageState");
        // Entering again from the map menu must reuse the existing garage stage rather than add a
        // second one.
        Assert.Single(LevelController.Instance.stageControllers, s => s.stageID == StageID.Garage);
        Assert.Equal(VehicleID.Classic, Car.data.id);

        // The next session starts with it.
        Engine.Quit();
        // Boot reuses this test's dataPath, so the restarted game starts from the same phone's
        // data.
        Boot();
        Assert.Equal(VehicleID.Classic, Game.level.vehicleID);
    }

    [Fact]
    public void CustomizationsPreviewWithoutChargeAndClearRestoresCatalogDefaults()
    {
        BootWithCar();
        ToGarage();
        int coins = Coins;

        // Each part offers catalogue parts (tires: this car type's) and / or a colour; no vinyl
        // fitted, no vinyl colour.
        Click(Selection, "customizationsButton");
        // One entry per PartID in enum order: the number of part buttons shown (0 when the part
        // panel is hidden) and whether the colour panel is shown.
        var offers = new[] { (0, true), (0, true), (2, true), (2, true), (0, true), (2, false), (2, false) };
        foreach (PartID id in Enum.GetValues(typeof(PartID)))
        {
            OpenPart(id, false);
            // The tuple compares the button count and the colour panel's state together, so a
            // mismatch reports both.
            Assert.Equal(offers[(int)id], (PartPanel.IsActive ? Buttons(PartPanel, "partButtons").Count(b => b.gameObject.activeSelf) : 0, ColorPanel.IsActive));
            Back(Part);
        }

        OpenPart(PartID.Rim, false);
        PickPart(1);
        PickColor(0, 0, 1);
        Assert.Equal("Rim02", Value(Cart.currentVehicleData, VehicleCustomizationID.Rim));
        Assert.Equal("#0000FF", Value(Cart.currentVehicleData, VehicleCustomizationID.RimColor));
        // The left rim mesh is named after the part with an L suffix, so the preview shows Rim02
        // on the car itself.
        Assert.Equal("Rim02L", Get<List<MeshFilter>>(Car.vehicleCustomizationController, "leftRimMeshFilters")[0].mesh.name);
        Assert.Equal(new Color(0, 0, 1, 1), Get<List<Renderer>>(Car.vehicleCustomizationController, "rimRends")[0].material.color);
        // Previewing changes only the cart; the saved data still holds the original rim.
        Assert.Equal("Rim01", Value(Saved, VehicleCustomizationID.Rim));
        // Two priced changes, 150 and 50, add up to the 200 that the cart test later sees charged.
        Assert.Equal(150 + 50, Cart.TotalPrice);

        // Clear puts the part's catalogue defaults back.
        Click(Part, "clearButton");
        Assert.Equal("Rim01", Value(Cart.currentVehicleData, VehicleCustomizationID.Rim));
        Assert.Equal("#C0C0C0", Value(Cart.currentVehicleData, VehicleCustomizationID.RimColor));
        Assert.Equal(0, Cart.TotalPrice);

        // The fitted tire is not offered again.
        OpenPart(PartID.Tire, false);
        // The fitted tire's button, the first in the list, is disabled, since it cannot be bought
        // again.
        Assert.False(Buttons(PartPanel, "partButtons")[0].interactable);
        Back(Part);
        OpenPart(PartID.Vinyl, false);
        PickPart(0);
        Back(Part);
        OpenPart(PartID.Chassis, false);
        PickColor(0, 1, 0);
        // Vinyl costs 80 (the cart test sees 200 grow to 280 with it), so the chassis colour costs
        // 100.
        Assert.Equal(80 + 100, Cart.TotalPrice);

        // Clear all drops every unapplied change; nothing was charged.
        Back(Part);
        Click(Parts, "clearAllButton");
        Assert.Equal(0, Cart.TotalPrice);
        Assert.Equal("", Value(Cart.currentVehicleData, VehicleCustomizationID.Vinyl));
        // #D32F2F is the chassis colour this car starts with; the return test checks the same
        // default.
        Assert.Equal("#D32F2F", Value(Cart.currentVehicleData, VehicleCustomizationID.ChassisColor));
        Assert.Equal(coins, Coins);
        Assert.Equal(coins, ServerBalance("CO"));
    }

    [Fact]
    public void UpgradesChoosingKitSetsKitStatInCart()
    {
        BootWithCar();
        ToGarage();
        Click(Selection, "upgradesButton");
        var kits = Get<List<GarageKitPanelController>>(Upgrades, "kitPanelControllers");
        Assert.Equal(2, kits.Count);

        // The fitted electric kit is not offered again.
        Click(kits[1], "selectButton");
        Assert.Equal(0, Cart.TotalPrice);
        Click(kits[0], "selectButton");
        Assert.Equal(VehicleKitID.NitroKit, Cart.currentVehicleData.stats.KitID);
        // 500 is the nitro kit's price; the cart test relies on it being more than the coins left
        // after its first two purchases.
        Assert.Equal("500", Get<Text>(Panel<GarageCartPanelController>("cartPanelController"), "totalPriceText").text);
        Assert.False(Get<Button>(kits[0], "selectButton").interactable);
        Assert.Equal(VehicleKitID.ElectricKit, Saved.stats.KitID);

        // Bought, the nitro kit runs without a battery: no recharge is offered.
        Apply();
        Assert.Equal(VehicleKitID.NitroKit, Saved.stats.KitID);
        Back(Upgrades);
        // The recharge button is hidden once the fitted kit has no battery.
        Assert.False(Get<Button>(Selection, "rechargeButton").gameObject.activeSelf);
    }

    [Fact]
    public void CartApplyChargesAndSavesOrOffersIAPsWhenShort()
    {
        BootWithCar();
        ToGarage();
        int coins = Coins;

        OpenPart(PartID.Rim);
        PickPart(1);
        PickColor(0, 0, 1);
        Apply();
        // The rim (150) and its colour (50) are charged together on apply: 200 coins, both in the
        // game and on the server.
        Assert.Equal(coins - 200, Coins);
        Assert.Equal(coins - 200, ServerBalance("CO"));
        Assert.Equal("Rim02", Value(Saved, VehicleCustomizationID.Rim));
        Assert.Equal("#0000FF", Value(Saved, VehicleCustomizationID.RimColor));
        Assert.Equal(0, Cart.TotalPrice);
        // The applied data is saved on the server under the VehiclesCustomizationsData key.
        Assert.Contains("\"Rim02\"", ServerData("VehiclesCustomizationsData"));
        Assert.Contains("#0000FF", ServerData("VehiclesCustomizationsData"));
        // A save the server refuses fails the update.
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", "1");
        bool failed = false;
        // The Catch handler must run before the variable is reset on the next line; the assertion
        // below depends on that order.
        PlayerVehiclesCustomizationDataUpdateSystem.Apply(Game.player.data, Game.player.customizationData).Catch(ex => failed = true);
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        // The refused save logs an error, which would otherwise fail the test in Dispose.
        errors.Clear();
        Assert.True(failed);

        // A fitted vinyl is cleared for nothing: an empty part costs nothing.
        Back(Part);
        OpenPart(PartID.Vinyl, false);
        PickPart(0);
        Apply();
        // Clearing the vinyl that was just applied leaves the part empty, and an empty part is
        // free, so the total stays 0.
        Click(Part, "clearButton");
        Assert.Equal(0, Cart.TotalPrice);
        Apply();
        Assert.Equal("", Value(Saved, VehicleCustomizationID.Vinyl));
        // 200 for the rim and colour plus 80 for the vinyl gives coins - 280.
        Assert.Equal(coins - 280, ServerBalance("CO"));

        // Too dear: nothing is charged, and the notification leads to the IAPs shop.
        Back(Parts);
        Click(Selection, "upgradesButton");
        Click(Get<List<GarageKitPanelController>>(Upgrades, "kitPanelControllers")[0], "selectButton");
        // The nitro kit's 500 is more than these remaining coins, so apply charges nothing and
        // raises a notification.
        Apply();
        Assert.Equal(coins - 280, Coins);
        Assert.Equal(coins - 280, ServerBalance("CO"));
        Assert.Equal(VehicleKitID.ElectricKit, Saved.stats.KitID);
        AcceptNotification();
        RunUntilState("IAPsState");

        // The next session reads the applied rim back from the server.
        Engine.Quit();
        Boot();
        Assert.Equal("Rim02", Value(Saved, VehicleCustomizationID.Rim));
    }

    [Fact]
    public void RechargesAddBundleShareClampedAndFullRechargeNeedsAnAd()
    {
        BootWithCar();
        Engine.Run(400, 5);
        var battery = Saved.stats.Battery;
        // The drive drains the battery into this range; drained records the exact level so later
        // assertions can add to it.
        Assert.InRange(battery.value, 150, 250);
        float drained = battery.value;
        ToGarage();
        Click(Selection, "rechargeButton");
        Assert.True(View.vehicleStatsPanelController.IsActive);
        var bundles = Get<List<GarageRechargePanelController>>(Panel<GarageRechargesPanelController>("rechargesPanelController"), "rechargePanelControllers");
        Assert.Equal(new[] { StatBundleID.BatteryHalf, StatBundleID.BatteryRecharge }, bundles.Select(b => Get<CatalogStatBundle>(b, "statBundle").ID));

        // Short of coins: nothing.
        SetCoins(40);
        Click(bundles[0], "selectButton");
        Assert.Equal(drained, battery.value);
        Assert.Equal(40, ServerBalance("CO"));

        SetCoins(140);
        Click(bundles[0], "selectButton");
        // The half bundle adds 300 to the battery for 50 coins.
        Assert.Equal(drained + 300, battery.value);
        Assert.Equal(90, Coins);
        Assert.Equal(90, ServerBalance("CO"));

        // The full recharge needs a video: none loads, nothing happens; one plays, the battery is full.
        MobileAds.StandInFailLoads = true;
        Click(bundles[1], "selectButton");
        MobileAds.StandInFailLoads = false;
        Assert.Equal(drained + 300, battery.value);
        Assert.True(View.notificationsPanelController.IsActive);
        Click(bundles[1], "selectButton");
        // A short run lets the rewarded video finish before the battery is checked.
        Engine.Run(0.2f);
        Assert.Equal(600, battery.value);
        // The full recharge is paid by the video, not with coins, so the balance stays at 90.
        Assert.Equal(90, ServerBalance("CO"));

        // Back on the selection panel the cart holds the charged battery.
        Back(Panel<GarageRechargesPanelController>("rechargesPanelController"));
        Assert.False(View.vehicleStatsPanelController.IsActive);
        Assert.Equal(600, Cart.currentVehicleData.stats.Battery.value);
    }

    [Fact]
    public void ReturnDropsChangesThenLeavesWithRateUsAfterCustomizationOrAnInterstitial()
    {
        BootWithCar();
        var interstitial = Get<InterstitialAd>(AdSystem.Instance, "interstitialAd");
        ToGarage();
        OpenPart(PartID.Chassis);
        PickColor(0, 1, 0);
        Back(Part);
        // The first return leaves the part list for the selection panel and drops the unapplied
        // green colour, back to the default #D32F2F.
        Click(View.playerPanelController, "returnButton");
        Assert.Equal(GarageScreenState.VehicleSelectionPanel, Screen.currentScreenState);
        Assert.True(Selection.IsActive);
        Assert.Equal("#D32F2F", Value(Cart.currentVehicleData, VehicleCustomizationID.ChassisColor));

        // No customization: an interstitial on the way out.
        Assert.True(interstitial.IsLoaded());
        Click(View.playerPanelController, "returnButton");
        // Showing the interstitial uses up the loaded ad, so IsLoaded turns false.
        Assert.False(interstitial.IsLoaded());
        Assert.False(View.rateUsPanelController.IsActive);
        RunUntilState("MapPlayState");

        // After a customization, the rate-us panel instead.
        ToGarage();
        OpenPart(PartID.Chassis);
        PickColor(0, 1, 0);
        Apply();
        Back(Part);
        Back(Parts);
        Click(View.playerPanelController, "returnButton");
        Assert.True(View.rateUsPanelController.IsActive);
        // The rate-us panel takes the interstitial's place, so the ad is still loaded.
        Assert.True(interstitial.IsLoaded());
        RunUntilState("MapPlayState");
        // Dismisses the rate-us panel before the next garage visit.
        Click(View.rateUsPanelController, "whyNoButton");

        // A player without ads sees none.
        Game.player.data.userData.noAds = true;
        ToGarage();
        Click(View.playerPanelController, "returnButton");
        Assert.True(interstitial.IsLoaded());
        Assert.False(View.rateUsPanelController.IsActive);
        RunUntilState("MapPlayState");
    }

    [Fact]
    public void RCShopListsStatesPreviewsAndBuysOnlyWhatCanBeAfforded()
    {
        BootWithCar();
        EnterSpot(MapSpotID.RCShop);
        RunUntilState("RCShopState");
        var shop = View.rcShopScreenController;
        var cars = Get<List<RCShopVehiclePanelController>>(shop, "vehiclePanelControllers");
        // One state per car in VehicleID order; the owned Classic has no buy button.
        Assert.Equal(new[] { CatalogItemState.Owned, CatalogItemState.Locked, CatalogItemState.Unlock, CatalogItemState.Locked }, cars.Select(c => Get<CatalogItemState>(c, "catalogItemState")));
        Assert.False(Get<Button>(cars[0], "buyButton").gameObject.activeSelf);

        // A car's button shows it where the current one stood.
        var position = Car.transform.position;
        Click(cars[(int)VehicleID.Raptor], "vehicleButton");
        Assert.Equal(VehicleID.Raptor, Car.data.id);
        // The preview swaps the car model but keeps the position of the car it replaces.
        Assert.Equal(position, Car.transform.position);
        Assert.False(shop.IsVehicleSelectionPanelActive);

        // Short of coins, or not licensed: nothing is bought.
        SetCoins(1000);
        Click(Get<RCShopVehiclePanelController>(shop, "vehiclePanelController"), "buyButton");
        Assert.False(View.loaderController.IsActive);
        Click(View.playerPanelController, "returnButton");
        Assert.True(shop.IsVehicleSelectionPanelActive);
        SetCoins(5000);
        // The Muscle stays unbought even with 5000 coins, because it is not licensed.
        Click(cars[(int)VehicleID.Muscle], "buyButton");
        Assert.False(Game.player.inventory.HasVehicle("Raptor") || Game.player.inventory.HasVehicle("Muscle"));
        Assert.Equal(5000, ServerBalance("CO"));

        // The server lost: nothing is bought or told, and the shop is free again.
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", "1");
        Click(cars[(int)VehicleID.Raptor], "buyButton");
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        // The failed purchase logs an error, which is cleared before Dispose checks the error
        // list.
        errors.Clear();
        Assert.False(View.loaderController.IsActive || View.notificationsPanelController.IsActive);
        Assert.False(Game.player.inventory.HasVehicle("Raptor"));

        Click(cars[(int)VehicleID.Raptor], "buyButton");
        Assert.True(Game.player.inventory.HasVehicle("Raptor"));
        // 5000 - 1200 for the Raptor = 3800, the same in the game and on the server.
        Assert.Equal(3800, Coins);
        Assert.Equal(3800, ServerBalance("CO"));
        Assert.Equal(CatalogItemState.Owned, Get<CatalogItemState>(cars[(int)VehicleID.Raptor], "catalogItemState"));

        // The unlocked notification opens the garage with the new car.
        AcceptNotification();
        // Accepting the notification goes straight to the garage, with the new car as the current
        // one.
        RunUntilState("GarageState");
        Assert.Equal(VehicleID.Raptor, Car.data.id);
        Assert.False(shop.IsActive);
    }
}
