/*
 * Xunit tests that drive the map stage through the GameTest base: each test boots a session, acts
 * through UI controllers, trigger messages or direct field writes, advances the engine, then
 * checks game state, HUD text and server balances. Its static helpers reach private fields by name
 * through Get and chain those lookups into paths. They are expression-bodied properties, so they
 * are read again on every access and keep working after a test quits and boots a new session.
 * Several tests reboot on purpose to check that boxes, settings and battery values come back from
 * saved data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// Re-read on every use, so after Engine.Quit and Boot it returns the new session's map
    /// controller, not a stale one.
    /// </summary>
    static StageMapController Map => (StageMapController)MonoBehaviourSingleton<LevelController>.Instance.GetStageControllerByStageID(StageID.Map);

    /// <summary>
    /// The vehicle is looked up by the level's current vehicleID, so these are the stats of the car
    /// being driven, whichever one that is.
    /// </summary>
    static VehicleStats CarStats => Game.player.customizationData.GetVehicleDataByID(Game.level.vehicleID.ToString()).stats;

    static object Input => Get<object>(View.levelScreenController, "inputPanelsController");

    /// <summary>
    /// The press position is always the origin, so x is the drag distance from the press; the RC
    /// wheel test drags by 75 with it.
    /// </summary>
    static PointerEventData Pointer(float x = 0) => new PointerEventData(EventSystem.current) { position = new Vector2(x, 0), pressPosition = Vector2.zero };

    /// <summary>
    /// Two lookups by field name: the panel on the input controller, then the button on that panel.
    /// </summary>
    static ButtonController Widget(string panel, string button) => Get<ButtonController>(Get<object>(Input, panel), button);

    static object Hud => Get<object>(Get<object>(View.levelScreenController, "hudsController"), "mapHUDController");

    static string Text(object owner, string field) => Get<Text>(owner, field).text;

    [Fact]
    public void PlayPlacesTheCarShowsBoxesHudPanelAndInputs()
    {
        BootWithCar();

        Assert.Equal(Map.spawnPoints[0].position, Car.transform.position);
        // Four active boxes match the HUD totals checked next: two standard, one gold and one
        // premium.
        Assert.Equal(4, Map.collectablesController.boxControllers.Count(b => b.IsActive));
        Assert.Equal("0 / 2", Text(Hud, "standardBoxesText"));
        Assert.Equal("0 / 1", Text(Hud, "goldBoxesText"));
        Assert.Equal("0 / 1", Text(Hud, "premiumBoxesText"));
        // The coins panel shows the raw integer, with no grouping or suffix.
        Assert.Equal(Game.player.currencies.coins.value.ToString(), StatText("coinsPanelController"));
        Assert.Equal("0", StatText("wrenchesPanelController"));
        // Distance is shown in kilometres with two decimals, so zero metres reads 0.00 KMs.
        Assert.Equal("0.00 KMs", StatText("totalDistancePanelController"));
        Assert.True(Get<Button>(View.playerPanelController, "pauseButton").gameObject.activeInHierarchy);

        // Default settings: the joystick panels; holding gas and left reaches the car's VP input.
        Assert.True(Get<BaseMonoBehaviour>(Input, "steeringJoystickPanelController").IsActive);
        Assert.False(Get<BaseMonoBehaviour>(Input, "steeringRCPanelController").IsActive);
        // Only OnPointerDown is sent, so the buttons count as held through the following
        // Engine.Step.
        Widget("gasJoystickPanelController", "gasButtonController").OnPointerDown(Pointer());
        Widget("steeringJoystickPanelController", "leftButtonController").OnPointerDown(Pointer());
        // One step is enough for the held buttons to reach the car's VP input.
        Engine.Step();
        Assert.Equal(1f, Car.vpStandardInput.externalThrottle);
        Assert.Equal(-1f, Car.vpStandardInput.externalSteer);
        // Both steering buttons held cancel out; a released gas button stops the car's throttle.
        Widget("steeringJoystickPanelController", "rightButtonController").OnPointerDown(Pointer());
        // The right button is now held with the left, and gas is released in the same step.
        Widget("gasJoystickPanelController", "gasButtonController").OnPointerUp(Pointer());
        Engine.Step();
        Assert.Equal(0f, Car.vpStandardInput.externalSteer);
        Assert.Equal(0f, Car.vpStandardInput.externalThrottle);
    }

    [Fact]
    public void DrivingCountsDistanceDrainsBatteryUsesTurboAndResets()
    {
        BootWithCar();
        // The stat object is kept rather than its value, so later reads see the distance added by
        // driving.
        var distance = Game.player.statistics.TotalDistance;
        float start = distance.value;
        // A 300 by 400 move is a 3-4-5 triangle: sqrt(300² + 400²) = 500 metres counted in a
        // single step.
        Car.transform.position += new Vector3(300, 0, 400);
        Engine.Step();
        Assert.Equal(start + 500, distance.value, 1);
        // A second step lets the panel catch up; 500 metres shows as 0.50 KMs, so the panel
        // divides by 1000.
        Engine.Step();
        Assert.Equal("0.50 KMs", StatText("totalDistancePanelController"));
        // The minimap maps the map's corners (-200..200) onto its own (-100..100).
        var minimap = Get<RectTransform>(Get<object>(Hud, "minimapPanelController"), "map");
        Assert.Equal(new Vector3(150, 180, 0), minimap.localPosition);

        float battery = CarStats.Battery.value;
        // Two seconds in half-second steps; the assertion below shows one battery unit drained per
        // second of play.
        Engine.Run(2, 0.5f);
        Assert.Equal(battery - 2, CarStats.Battery.value, 1);

        var turbo = Game.level.play.turbo;
        var turboButton = Widget("gasJoystickPanelController", "turboButtonController");
        // Holding turbo for a second must use more than half a unit of it.
        turboButton.OnPointerDown(Pointer());
        Engine.Run(1, 0.25f);
        Assert.True(turbo.value < turbo.maxValue - 0.5f);
        turboButton.OnPointerUp(Pointer());
        float used = turbo.value;
        // After release turbo stays exactly where it was for 1.5 seconds before it refills.
        Engine.Run(1.5f, 0.25f);
        Assert.Equal(used, turbo.value);
        // Eight more seconds bring it back to its maximum, within one decimal.
        Engine.Run(8, 0.25f);
        Assert.Equal(turbo.maxValue, turbo.value, 1);

        // A 120-degree roll leaves the car on its side; reset must bring the roll back to zero
        // within a second and keep the car playable.
        Car.transform.rotation = Quaternion.Euler(0, 90, 120);
        Click(View.levelScreenController, "resetButton");
        Engine.Run(1);
        Assert.Equal(0, Car.transform.eulerAngles.z, 1);
        Assert.True(Car.IsInPlayState);

        // A phone with a comma decimal separator reads the battery that was saved with a dot.
        Engine.Step(0.25f);
        battery = CarStats.Battery.value;
        // Quitting saves the battery with the invariant dot; the next boot runs under German
        // formatting, which uses a comma.
        Engine.Quit();
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Boot();
            Assert.Equal(battery, CarStats.Battery.value, 2);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// First throws if no box has this type and index, which fails the test at once.
    /// </summary>
    static CollectableBoxController Box(CollectableBoxType type, int index) => Map.collectablesController.boxControllers.First(b => b.boxData.boxType == type && b.boxData.index == index);

    [Fact]
    public void BoxesPayTheirPrizeOnceAndStayTaken()
    {
        BootWithCar();
        int coins = Game.player.currencies.coins.value, wrenches = Game.player.currencies.wrenches.value;

        // A collider that is not the player's car takes nothing.
        Trigger(Box(CollectableBoxType.Standard, 1), Stranger());
        // The same standard box is triggered again, now by the car, after the stranger's trigger
        // above took nothing.
        Trigger(Box(CollectableBoxType.Standard, 1));
        Trigger(Box(CollectableBoxType.Gold, 0));
        // Three seconds let the server payments finish before balances are compared.
        Engine.Run(3);

        // The standard and gold boxes together pay 200 coins and 10 wrenches; a second payment for
        // the doubly triggered box would show here.
        Assert.Equal(coins + 50 + 150, Game.player.currencies.coins.value);
        Assert.Equal(wrenches + 10, Game.player.currencies.wrenches.value);
        // The server balances must match the local currencies after the payments.
        Assert.Equal(coins + 200, ServerBalance("CO"));
        Assert.Equal(wrenches + 10, ServerBalance("WR"));
        Assert.Equal("1 / 2", Text(Hud, "standardBoxesText"));
        Assert.Equal("1 / 1", Text(Hud, "goldBoxesText"));
        Assert.Equal((coins + 200).ToString(), StatText("coinsPanelController"));
        // A taken box turns inactive while the other standard box stays available.
        Assert.False(Box(CollectableBoxType.Standard, 1).IsActive);
        Assert.True(Box(CollectableBoxType.Standard, 0).IsActive);

        // The premium box's notification shows its two amounts.
        Trigger(Box(CollectableBoxType.Premium, 0));
        var notes = Get<List<InGameNotificationPanelController>>(Car.vehicleVFXController.inGameNotificationsPanelController, "panelControllers");
        // Only the active notification panels are read, in list order, against the premium prize's
        // two amounts.
        Assert.Equal(new[] { "300", "50" }, notes.Where(n => n.IsActive).Select(n => Text(n, "titleText")));

        // Next session: the taken boxes stay hidden.
        Engine.Quit();
        Boot();
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        // Only the untaken standard box is active after the reboot, named by its type and index,
        // as in Standard0.
        Assert.Equal(new[] { "Standard0" }, Map.collectablesController.boxControllers.Where(b => b.IsActive).Select(b => b.boxData.boxType + "" + b.boxData.index));
        Assert.Equal("1 / 2", Text(Hud, "standardBoxesText"));
        // The unlocking answers once the server has paid each of the prize's currencies.
        bool paid = false;
        // No engine step runs between Apply and the check, so the promise must already be settled
        // when Apply returns.
        CollectableBoxUnlockingSystem.Apply(Game.player, Game.catalog, Box(CollectableBoxType.Standard, 0).boxData).Then(() => paid = true);
        Assert.True(paid);
    }

    [Theory]
    [InlineData(MapSpotID.RCShop, "RCShopState", StageID.Map)]
    [InlineData(MapSpotID.RacingTrack, "LevelSetupState", StageID.RacingTrack)]
    [InlineData(MapSpotID.OffRoadTrack, "LevelSetupState", StageID.OffRoadTrack)]
    [InlineData(MapSpotID.Garage, "GarageInitState", StageID.Garage)]
    public void SpotsLeadToTheirStates(MapSpotID id, string state, StageID stage)
    {
        BootWithCar();
        // A collider that is not the car must leave the game in MapPlayState.
        Trigger(Spot(id), Stranger());
        Engine.Step();
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);

        // Entering a spot passes through TransitionState before the target state.
        EnterSpot(id);
        Assert.Equal("TransitionState", HostGame.CurrentStateName);
        RunUntilState(state);
        Assert.Equal(stage, Game.level.stageID);
        // The spot used is recorded in the player's state data.
        Assert.Equal(id, Game.player.data.stateData.mapSpotID);
    }

    [Fact]
    public void LeavingTheShopSpawnsAtTheSpotsExit()
    {
        BootWithCar();
        var spot = Spot(MapSpotID.RCShop);
        // The car is moved onto the spot and stepped first, so this jump is counted before the
        // distance baseline is read.
        Car.transform.position = spot.transform.position;
        Engine.Step();
        float distance = Game.player.statistics.TotalDistance.value;
        Trigger(spot);
        RunUntilState("RCShopState");
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        // Returning from the shop places the car at the spot's exit point, not at the map's spawn
        // point.
        Assert.Equal(spot.exitPoint.position, Car.transform.position);
        Engine.Step();
        // The unchanged total shows the jump to the exit point is not counted as distance.
        Assert.Equal(distance, Game.player.statistics.TotalDistance.value, 1);
    }

    [Fact]
    public void RechargeSpotAddsAFifthAfterTheCountdownUnlessLeftOrNoVideoLoads()
    {
        BootWithCar();
        var battery = CarStats.Battery;
        // A known starting value lets the drain and the added fifth be measured.
        battery.value = 100;
        var spot = (RechargeMapSpotController)Spot(MapSpotID.Recharge02);
        var panel = Get<GameObject>(spot, "coundownPanel");

        // Left after a second: no recharge.
        Trigger(spot);
        Engine.Run(1);
        Assert.True(panel.activeSelf);
        // SendMessage calls OnTriggerExit on every component of the spot's object, as Unity does
        // for a real exit.
        spot.gameObject.SendMessage("OnTriggerExit", Car.GetComponent<Collider>());
        Engine.Run(4);
        Assert.False(panel.activeSelf);
        // Five seconds of driving drained the battery a little, and no fifth was added after
        // leaving.
        Assert.True(battery.value < 100 && battery.value > 90);

        float before = battery.value;
        Trigger(spot);
        Engine.Run(2);
        // Two seconds into the countdown its text reads 1.
        Assert.Equal("1", Text(spot, "coundownText"));
        Engine.Run(1.5f);
        // 3.5 seconds of drain at one unit per second, plus a fifth of the maximum, checked to
        // whole units.
        Assert.Equal(before - 3.5f + battery.maxValue / 5, battery.value, 0);
        Assert.False(panel.activeSelf);

        // No video loads: the notification tells so, and nothing is added.
        before = battery.value;
        // The car leaves first so the next trigger starts a fresh countdown.
        spot.gameObject.SendMessage("OnTriggerExit", Car.GetComponent<Collider>());
        // With video loads failing, the countdown ends with a NO VIDEO notice and only the four
        // seconds of drain show.
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = true;
        Trigger(spot);
        Engine.Run(4);
        Assert.Equal("NO VIDEO", Get<Text>(View.notificationsPanelController, "title").text);
        Assert.Equal(before - 4, battery.value, 0.1f);
    }

    static MapScreenController MapScreen => View.mapScreenController;

    static void Pause()
    {
        // The pause button must switch to MapState at once, with no engine step.
        Click(View.playerPanelController, "pauseButton");
        Assert.Equal("MapState", HostGame.CurrentStateName);
    }

    [Theory]
    [InlineData("garageButton", "GarageInitState", StageID.Garage)]
    [InlineData("racingButton", "LevelSetupState", StageID.RacingTrack)]
    [InlineData("offRoadButton", "LevelSetupState", StageID.OffRoadTrack)]
    [InlineData("storeButton", "RCShopState", StageID.Map)]
    public void MapMenuButtonsLeadToTheirStates(string button, string state, StageID stage)
    {
        BootWithCar();
        Pause();
        Assert.True(MapScreen.IsActive);
        Click(MapScreen, button);
        RunUntilState(state);
        Assert.Equal(stage, Game.level.stageID);
        // Leaving through a menu button hides the map screen.
        Assert.False(MapScreen.IsActive);
    }

    /// <summary>
    /// Setting isOn raises Unity's onValueChanged when the value changes, as a tap on the toggle
    /// would; the index is the enum value cast to int.
    /// </summary>
    static void Toggle(object panel, string group, int index) => Get<List<Toggle>>(Get<object>(panel, group), "toggles")[index].isOn = true;

    /// <summary>
    /// Reads the settings JSON as stored on the server under the settings key.
    /// </summary>
    static string SavedSettings() => ServerData(PlayerData.SettingsDataKey);

    [Fact]
    public void SettingsAndControllersAreSavedWhenClosedAndUsedByTheNextInputs()
    {
        BootWithCar();
        Pause();
        var settings = View.settingsPanelController;
        Click(MapScreen, "settingsButton");
        Toggle(settings, "camToggleGroupController", (int)CameraMode.RC);
        Toggle(settings, "musicToggleGroupController", (int)AudioMode.Off);
        Toggle(settings, "sfxsToggleGroupController", (int)AudioMode.Off);
        Toggle(settings, "qualityToggleGroupController", 4);
        // Quality is applied as soon as its toggle changes, while the camera mode is not yet
        // saved.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Toggle(settings, "qualityToggleGroupController", 2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.DoesNotContain("\"cameraMode\":1", SavedSettings());
        // Return closes the open panel first, and stays on the map menu.
        Click(MapScreen, "returnButton");
        Assert.False(settings.IsActive);
        Assert.Equal("MapState", HostGame.CurrentStateName);
        // Closing the panel saves the settings, here the RC camera mode as 1.
        Assert.Contains("\"cameraMode\":1", SavedSettings());
        Assert.True(Get<AudioSource>(AudioSystem.Instance, "musicAudioSource").mute);

        var controllers = View.controllerSelectionPanelController;
        Click(MapScreen, "controllerButton");
        Toggle(controllers, "inputToggleGroupController", (int)InputMode.RC);
        Toggle(controllers, "gasInputToggleGroupController", (int)GasInputMode.RC);
        Click(controllers, "returnButton");
        // The controller panel saves both input modes when it closes.
        Assert.Contains("\"inputMode\":1,\"gasInputMode\":1", SavedSettings());

        // A second return, with no panel open, leaves the menu for play.
        Click(MapScreen, "returnButton");
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);
        Assert.True(Get<BaseMonoBehaviour>(Input, "steeringRCPanelController").IsActive);
        Assert.True(((Component)Hud).gameObject.activeInHierarchy);
        // The RC gas mode hides the gas joystick panel.
        Assert.False(Get<BaseMonoBehaviour>(Input, "gasJoystickPanelController").IsActive);

        // The RC wheel steers and the RC joystick's pull back brakes.
        var wheel = Get<SteeringWheelController>(Get<object>(Input, "steeringRCPanelController"), "steeringWheelController");
        var stick = Get<JoystickController>(Get<object>(Input, "gasRCPanelController"), "joystickController");
        wheel.OnPointerDown(Pointer());
        // A 75-unit drag from the press gives half steer, checked below.
        wheel.OnDrag(Pointer(75));
        stick.OnPointerDown(Pointer());
        // Pulling the RC stick 40 units down brakes at 0.4 with no throttle.
        stick.OnDrag(new PointerEventData(EventSystem.current) { position = new Vector2(0, -40), pressPosition = Vector2.zero });
        Engine.Step();
        Assert.Equal(0.5f, Car.vpStandardInput.externalSteer, 2);
        Assert.Equal(0f, Car.vpStandardInput.externalThrottle);
        Assert.Equal(0.4f, Car.vpStandardInput.externalBrake, 2);

        // The next session keeps them.
        Engine.Quit();
        Boot();
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        // After the reboot the saved RC gas mode is back, as is the camera mode.
        Assert.True(Get<BaseMonoBehaviour>(Input, "gasRCPanelController").IsActive);
        Assert.Equal(CameraMode.RC, Config.Instance.settingsData.cameraMode);
    }

    [Fact]
    public void FreeCoinsPayAfterTheVideoOrTellTheAdFailed()
    {
        BootWithCar();
        Pause();
        int coins = Game.player.currencies.coins.value;
        // The first request fails to load a video; the flag is reset so the second request can
        // succeed.
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = true;
        Click(MapScreen, "freeCoinsButton");
        Engine.Run(1);
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = false;
        Assert.Equal(coins, Game.player.currencies.coins.value);
        Assert.True(View.notificationsPanelController.IsActive);

        Click(MapScreen, "freeCoinsButton");
        Engine.Run(1);
        // A watched video pays 100 coins, both locally and on the server.
        Assert.Equal(coins + 100, Game.player.currencies.coins.value);
        Assert.Equal(coins + 100, ServerBalance("CO"));
        Assert.Equal("FREE COINS", Get<Text>(View.notificationsPanelController, "title").text);
    }

    [Fact]
    public void RateUsRemindsAtTheTitleThenYesOpensTheStoreAndNoAsksWhyThenMail()
    {
        BootWithCar();
        // The title reminds once at the publisher's initial session; the reminder is saved.
        int initial = Game.publisherData.rateUsPanelData.initialSession;
        // BootWithCar was session one; each quit and boot adds a session. With initialSession 3,
        // sessions 2, 3 and 4 boot, and the panel shows only at session 3.
        for (int session = 2; session <= initial + 1; session++)
        {
            Engine.Quit();
            Boot();
            Assert.Equal(session == initial, View.rateUsPanelController.IsActive);
        }
        // The session at which the reminder was shown is saved.
        Assert.Equal(initial, Game.player.data.userData.lastRateUsReminderTotalSessions);
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        Pause();
        var rateUs = View.rateUsPanelController;
        Click(MapScreen, "rateUsButton");
        // Answering no opens the why panel instead of closing.
        Click(rateUs, "likeNoButton");
        Assert.True(Get<BaseMonoBehaviour>(rateUs, "whyPanel").IsActive);
        Click(rateUs, "whyYesButton");
        // Choosing to write opens the mail link and records a mail, not a rating.
        Assert.Equal(Game.publisherData.mailUsURL, Application.lastOpenedURL);
        Assert.True(Game.player.data.userData.hasMailedUs);
        Assert.False(Game.player.data.userData.hasRatedUs);

        Click(MapScreen, "rateUsButton");
        Click(rateUs, "likeYesButton");
        // Liking opens the store link, records the rating and closes the panel.
        Assert.Equal(Game.publisherData.storeURL, Application.lastOpenedURL);
        Assert.True(Game.player.data.userData.hasRatedUs);
        Assert.False(rateUs.IsActive);
    }

    [Fact]
    public void EmptyBatteryPlaysTheNoBatteryTutorialWithItsEntryTextFallbackToTheGarage()
    {
        BootWithCar();
        // An entry the CSV has no key for shows its own text.
        DataSystem.Instance.tutorialData.GetTutorialSceneByID(TutorialSceneID.NoBatteryLeft).entries.Add(new TutorialEntry { content = "No key for me" });
        var battery = CarStats.Battery;
        var recharge = Get<Button>(View.vehicleStatsPanelController, "batteryRechargeButton");
        // 70% of the battery is drained in five-second steps, and the recharge offer stays hidden.
        Engine.Run(battery.maxValue * 0.7f, 5);
        Assert.False(recharge.gameObject.activeSelf);
        // Low battery offers a full recharge for a video.
        Engine.Run(battery.maxValue * 0.15f, 5);
        Click(recharge);
        Engine.Run(0.5f);
        Assert.Equal(battery.maxValue, battery.value, 0);
        // Draining down to ten units keeps play going; the next fifteen empty the battery and
        // start the no-battery tutorial.
        Engine.Run(battery.value - 10, 5);
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);
        Engine.Run(15, 5);
        Assert.Equal("TutorialState", HostGame.CurrentStateName);
        // The battery stops at zero rather than going negative.
        Assert.Equal(0, battery.value);
        var scene = Controller.GetState<GameStates.TutorialState>().tutorialScene;
        Assert.Equal(TutorialSceneID.NoBatteryLeft, scene.sceneID);

        var text = Get<List<Text>>(View.tutorialPanelController, "contentTexts")[0];
        var shown = new List<string>();
        // Each entry is read and then continued past; the state must stay TutorialState until the
        // last one.
        for (int i = 0; i < scene.entries.Count; i++)
        {
            Assert.Equal("TutorialState", HostGame.CurrentStateName);
            shown.Add(text.text);
            Click(View.tutorialPanelController, "continueButton");
        }
        Assert.Equal(new[] { "Your battery is empty!", "Recharge it in the garage to keep driving.", "No key for me" }, shown);
        // After the last entry the scene goes to the garage.
        RunUntilState("GarageInitState");
        // The garage's recharges draw the empty battery at once, with no recharge offer there.
        RunUntilState("GarageState");
        Click(Get<object>(View.garageScreenController, "vehicleSelectionPanelController"), "rechargeButton");
        // The garage shows zero seconds for the empty battery.
        Assert.Equal(MagnitudeUtility.DisplaySecs(0), Get<Text>(View.vehicleStatsPanelController, "batteryValueText").text);
        Assert.False(recharge.gameObject.activeSelf);
    }

    [Fact]
    public void NitroKitDrainsNoBattery()
    {
        BootWithCar();
        // The Kit stat holds the kit enum cast to int.
        CarStats.GetStatByID(StatID.Kit.ToString()).value = (int)VehicleKitID.NitroKit;
        CarStats.Battery.value = 50;
        Engine.Run(3);
        // With the nitro kit, three seconds of play leave the battery unchanged.
        Assert.Equal(50, CarStats.Battery.value);
        CarStats.Battery.value = 0;
        // Even an empty battery does not end play with this kit.
        Engine.Run(3);
        Assert.Equal("MapPlayState", HostGame.CurrentStateName);
    }
}
