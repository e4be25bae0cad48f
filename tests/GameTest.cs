using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test plays the game from a fresh start on its own phone (a new data folder), through the
/// host's scenes. An exception or error the game logs fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "rc-test-" + Guid.NewGuid().ToString("N"));

    protected readonly List<string> errors = new List<string>();

    protected readonly List<string> logs = new List<string>();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = false;
        Application.logMessageReceived += OnLog;
    }

    protected static GameController Controller => HostGame.Controller;

    protected static Game Game => HostGame.Controller.game;

    protected static ViewController View => HostGame.Controller.viewController;

    protected static VehicleController Car => LevelController.Instance.vehiclesController.currentVehicleController;

    /// <summary>
    /// Starts the game and runs it to the title screen.
    /// </summary>
    protected void Boot()
    {
        HostGame.Start(dataPath);
        Assert.True(HostGame.RunUntilState("TitleState"), "title not reached: " + HostGame.CurrentStateName);
    }

    /// <summary>
    /// Starts a new player and plays the initial tutorial: Play, the scenes' continue buttons, a
    /// first car bought in the RC shop with the start prize, then back to driving on the map.
    /// </summary>
    protected void BootWithCar(VehicleID vehicleID = VehicleID.Classic)
    {
        Boot();
        Click(View.titleScreenController, "playButton");
        while (HostGame.CurrentStateName != "RCShopState")
        {
            RunUntilState("TutorialState");
            Click(View.tutorialPanelController, "continueButton");
        }
        BuyCar(vehicleID);
        Assert.True(Game.player.inventory.HasVehicle(vehicleID.ToString()));
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
    }

    protected static void BuyCar(VehicleID vehicleID)
    {
        Click(Get<List<RCShopVehiclePanelController>>(View.rcShopScreenController, "vehiclePanelControllers")[(int)vehicleID], "buyButton");
    }

    protected static MapSpotController Spot(MapSpotID id)
    {
        return ((StageMapController)LevelController.Instance.GetStageControllerByStageID(StageID.Map)).GetMapSpotControllerByMapSpotID(id);
    }

    /// <summary>
    /// Drives the car into a map spot.
    /// </summary>
    protected static void EnterSpot(MapSpotID id)
    {
        Trigger(Spot(id));
    }

    /// <summary>
    /// The car (or another collider) touches a trigger.
    /// </summary>
    protected static void Trigger(Component trigger, Component by = null)
    {
        trigger.gameObject.SendMessage("OnTriggerEnter", (by ?? Car).GetComponent<Collider>());
    }

    /// <summary>
    /// A collider on a rival's layer, not the player's car.
    /// </summary>
    protected static Collider Stranger()
    {
        return new GameObject("Rival") { layer = 9 }.AddComponent<Collider>();
    }

    protected static string StatText(string statPanel)
    {
        return Get<Text>(Get<PlayerStatPanelController>(View.playerPanelController, statPanel), "text").text;
    }

    protected static void AcceptNotification()
    {
        Assert.True(View.notificationsPanelController.IsActive);
        View.notificationsPanelController.OnPointerClick(new PointerEventData(EventSystem.current));
    }

    protected static void Click(Button button)
    {
        Assert.True(button.gameObject.activeInHierarchy, button.name + " is not shown");
        button.OnPointerClick(new PointerEventData(EventSystem.current));
        Engine.Step();
    }

    protected static void Click(object owner, string buttonField)
    {
        Click(Get<Button>(owner, buttonField));
    }

    protected static T Get<T>(object owner, string field)
    {
        return (T)BootScene.Get(owner, field);
    }

    protected static void RunUntilState(string stateName, float maxSeconds = 30)
    {
        Assert.True(HostGame.RunUntilState(stateName, maxSeconds), stateName + " not reached: " + HostGame.CurrentStateName);
    }

    /// <summary>
    /// The player's balance of a currency on the server.
    /// </summary>
    protected static int ServerBalance(string currency)
    {
        int balance = -1;
        PlayFabClientAPI.GetUserInventory(new GetUserInventoryRequest(), result => balance = result.VirtualCurrency.TryGetValue(currency, out int value) ? value : 0, error => { });
        return balance;
    }

    /// <summary>
    /// The player's user data block of that key on the server.
    /// </summary>
    protected static string ServerData(string key)
    {
        string value = null;
        PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { key } }, result => value = result.Data[key].Value, error => { });
        return value;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        logs.Add(condition);
        if (type == LogType.Exception || type == LogType.Error)
        {
            errors.Add(condition + "\n" + stackTrace);
        }
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        Assert.True(errors.Count == 0, string.Join("\n", errors));
    }
}
