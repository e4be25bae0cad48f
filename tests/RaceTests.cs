/*
 * Runs the race flow as xUnit tests. Each test boots with a car, enters a track spot on the map
 * and steps the engine. It then asserts the host game's state name, the level's play data, UI
 * controls read from private fields by name, and server balances and statistics. The static helper
 * properties look up the stage, track, setup screen and rivals from Game.level on every read, so
 * they follow a track change made partway through a test. Race chains ToSetup, a rivals toggle and
 * PlayFromSetup; Hit fires a trigger and steps the engine once in place of driving through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Races on the track stages, entered from the map: level setup, load and countdown, time trial,
/// checkpoints, pause, results and replay.
/// </summary>
public class RaceTests : GameTest
{
    /// <summary>
    /// Battery stat of the vehicle chosen for the level, looked up by its ID on every read, so
    /// writes to value go to the player's own data.
    /// </summary>
    static Stat Battery => Game.player.customizationData.GetVehicleDataByID(Game.level.vehicleID.ToString()).stats.Battery;

    /// <summary>
    /// Cast to StageTrackController, so reading this while the level's stage is not a track stage
    /// throws.
    /// </summary>
    static StageTrackController Stage => (StageTrackController)LevelController.Instance.GetStageControllerByStageID(Game.level.stageID);

    /// <summary>
    /// Resolves through Stage and Game.level.trackID each time, so after a track is selected on the
    /// setup screen it returns the new track.
    /// </summary>
    static TrackController Track => Stage.GetTrackControllerByTrackID(Game.level.trackID);

    static LevelSetupScreenController Setup => View.levelSetupScreenController;

    /// <summary>
    /// All panels, hidden ones included; tests count the active ones separately.
    /// </summary>
    static List<TrackPanelController> TrackPanels => Get<List<TrackPanelController>>(Setup, "trackPanelControllers");

    /// <summary>
    /// Index 0 turns rivals off and index 1 turns them on, as the first test shows through
    /// Game.level.aiRivals.
    /// </summary>
    static List<Toggle> RivalToggles => Get<List<Toggle>>(Get<ToggleGroupController>(Setup, "rivalsToggleGroupController"), "toggles");

    static RulesData Rules => Config.Instance.rulesData;

    /// <summary>
    /// Read live; the list is empty once the player leaves the race for the map.
    /// </summary>
    static List<VehicleController> Rivals => LevelController.Instance.aiRivalsController.ActiveVehicleControllers;

    /// <summary>
    /// The engine step lets the trigger's handlers and the state they change settle before the
    /// caller asserts; by defaults to the player's car unless another component, such as
    /// Stranger(), is given.
    /// </summary>
    static void Hit(Component trigger, Component by = null)
    {
        Trigger(trigger, by);
        Engine.Step();
    }

    /// <summary>
    /// Picks the index-th point of one type in the track's list order, so Point(Checkpoint, 1) is
    /// the second checkpoint; an index past the end throws.
    /// </summary>
    static TrackPointController Point(TrackPointType type, int index = 0)
    {
        return Get<List<TrackPointController>>(Track, "trackPointControllers").Where(p => p.trackPointType == type).ElementAt(index);
    }

    /// <summary>
    /// Returns null when the control's object is inactive in the hierarchy, so Assert.Null and
    /// Assert.NotNull on it check visibility rather than existence.
    /// </summary>
    static T Shown<T>(object owner, string field) where T : Component
    {
        var item = Get<T>(owner, field);
        return item.gameObject.activeInHierarchy ? item : null;
    }

    /// <summary>
    /// Searches inactive children too (the true argument), so a label can be fetched before its
    /// panel is shown.
    /// </summary>
    static Text Label<T>(string field) where T : Component => Get<Text>(View.GetComponentInChildren<T>(true), field);

    static LeaderboardEntryPanelController FirstEntry(LeaderboardPanelController board) => Get<List<LeaderboardEntryPanelController>>(board, "entryPanelControllers")[0];

    /// <summary>
    /// Leaderboard statistic name for a track on the current stage; the same name is read back from
    /// the server and from the player's local statistics.
    /// </summary>
    static string Board(TrackID trackID) => DataSystem.Instance.GetTrackDataByTrackID(Game.level.stageID, trackID).leaderboardID;

    /// <summary>
    /// Fails with the expected state's name as the message if the host game has not reached it
    /// within maxSeconds.
    /// </summary>
    static void Until(string state, float maxSeconds) => Assert.True(Engine.RunUntil(() => HostGame.CurrentStateName == state, maxSeconds, 0.25f), state);

    /// <summary>
    /// Tolerance of 100 either way for millisecond timers: an expected 25000 accepts any value from
    /// 24900 to 25100.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 100, expected + 100);

    /// <summary>
    /// Opens the pause screen from the player panel and presses one of its buttons by field name.
    /// </summary>
    static void Pause(string button)
    {
        Click(View.playerPanelController, "pauseButton");
        Click(View.pauseScreenController, button);
    }

    /// <summary>
    /// Returns only what the success callback has written by the time GetPlayerStatistics returns;
    /// the error callback leaves it at 0, and Single throws if the name is missing or repeated.
    /// </summary>
    static int ServerStatistic(string name)
    {
        int value = 0;
        PlayFabClientAPI.GetPlayerStatistics(new GetPlayerStatisticsRequest(), result => value = result.Statistics.Single(s => s.StatisticName == name).Value, error => { });
        return value;
    }

    /// <summary>
    /// Drives into a track spot on the map and waits for its level setup screen.
    /// </summary>
    static void ToSetup(MapSpotID spotID)
    {
        EnterSpot(spotID);
        RunUntilState("LevelSetupState");
    }

    /// <summary>
    /// Plays from the setup screen; returns the countdown's texts until the play state.
    /// </summary>
    static List<string> PlayFromSetup(string playState)
    {
        Click(Setup, "playButton");
        RunUntilState("LevelInitState");
        var countdown = Label<CountdownPanelController>("countdownText");
        var seen = new List<string>();
        Assert.True(Engine.RunUntil(() =>
        {
            // Adds a text only when it differs from the last one recorded, so a digit shown over
            // many frames is recorded once: frames showing 3, 3, 2 give ["3", "2"].
            if (countdown.gameObject.activeInHierarchy && seen.LastOrDefault() != countdown.text) seen.Add(countdown.text);
            return HostGame.CurrentStateName == playState;
        }, 10), playState + " not reached: " + HostGame.CurrentStateName);
        return seen;
    }

    /// <summary>
    /// The rivals toggle is set before Play, so the level starts with aiRivals already chosen.
    /// </summary>
    void Race(MapSpotID spotID, string playState, bool rivals = false)
    {
        BootWithCar();
        ToSetup(spotID);
        RivalToggles[rivals ? 1 : 0].isOn = true;
        PlayFromSetup(playState);
    }

    [Fact]
    public void LevelSetupSelectsFirstTrackAndOffersUnlockForMissingLicence()
    {
        BootWithCar();
        ToSetup(MapSpotID.RacingTrack);

        // On entering a track spot, the stage's first track in time-trial mode is selected.
        Assert.Equal((TrackID.Racing01, ModeID.TimeTrial), (Game.level.trackID, Game.level.modeID));
        Assert.Equal(2, TrackPanels.Count(p => p.gameObject.activeSelf));
        // The first track needs no unlock and the second does, since this boot has no licence for
        // it; the play button is shown for the playable first track.
        Assert.Null(Shown<Button>(TrackPanels[0], "unlockButton"));
        Assert.NotNull(Shown<Button>(TrackPanels[1], "unlockButton"));
        Assert.NotNull(Shown<Button>(Setup, "playButton"));

        // The current mode's button does nothing; the other track's select redraws the screen.
        Click(Get<List<Button>>(TrackPanels[0], "modeButtons").Single());
        Assert.Equal(ModeID.TimeTrial, Game.level.modeID);
        Click(TrackPanels[1], "selectButton");
        Assert.Equal(TrackID.Racing02, Game.level.trackID);
        // Selecting the locked track hides Play and moves the modes panel to that track's panel.
        Assert.Null(Shown<Button>(Setup, "playButton"));
        Assert.True(Get<GameObject>(TrackPanels[1], "modesPanel").activeSelf);
        Assert.False(Get<GameObject>(TrackPanels[0], "modesPanel").activeSelf);

        // Rivals on; turning the chosen toggle off keeps it on; off.
        RivalToggles[1].isOn = true;
        Assert.True(Game.level.aiRivals);
        RivalToggles[1].isOn = false;
        // The toggle group keeps one toggle on, so switching the chosen one off is refused and
        // aiRivals stays true.
        Assert.True(Game.level.aiRivals && RivalToggles[1].isOn);
        RivalToggles[0].isOn = true;
        Assert.False(Game.level.aiRivals);

        Click(TrackPanels[1], "unlockButton");
        RunUntilState("IAPsState");
    }

    [Fact]
    public void ReturnGoesToMapAndLowBatteryToGarage()
    {
        BootWithCar();
        ToSetup(MapSpotID.OffRoadTrack);
        Click(View.playerPanelController, "returnButton");
        RunUntilState("MapPlayState");
        ToSetup(MapSpotID.OffRoadTrack);

        // Example: with maxValue 100 and a consumption of 20 percent, the battery holds exactly
        // 20, one run's worth; Play is refused, a notice is raised and the battery is left
        // unchanged.
        Battery.value = Battery.maxValue * Rules.batteryTrackConsumptionPercentage / 100f;
        float low = Battery.value;
        Click(Setup, "playButton");
        Engine.Run(1);
        Assert.Equal("LevelSetupState", HostGame.CurrentStateName);
        Assert.Equal(low, Battery.value);
        AcceptNotification();
        RunUntilState("GarageState");
    }

    [Fact]
    public void PlayLoadsStageOnceAndCountsDownAtFirstSpawnPoint()
    {
        BootWithCar();
        ToSetup(MapSpotID.RacingTrack);
        float battery = Battery.CurrentPercentage;
        var countdown = PlayFromSetup("TimeTrialPlayState");

        // Play charges the track's consumption percentage once, compared to 3 decimal places.
        Assert.Equal(battery - Rules.batteryTrackConsumptionPercentage, Battery.CurrentPercentage, 3);
        Assert.Equal(new[] { "3", "2", "1", "Go!" }, countdown);
        Assert.Equal(Track.spawnPoints[0].position, Car.transform.position);
        Assert.True(Car.IsInPlayState);
        // In time trial the finish line is active and checkpoints are hidden.
        Assert.True(Point(TrackPointType.FinishLine).gameObject.activeSelf);
        Assert.False(Point(TrackPointType.Checkpoint).gameObject.activeSelf);
        var (stage, start) = (Stage, Car.transform.position);

        // Back to setup, the other track: the scene is not built again.
        Pause("levelSetupButton");
        RunUntilState("LevelSetupState");
        // Grants the Amateur licence's XP on the server and copies the returned total into the
        // local player, so the second track's licence check passes before it is selected.
        CurrencyService.IncreaseCurrency(CurrencyCode.XP, DataSystem.Instance.GetLicenseDataByID(LicenseID.Amateur).xp)
            .Then(xp => Game.player.currencies.xp.value = xp.value);
        Click(TrackPanels[1], "selectButton");
        PlayFromSetup("TimeTrialPlayState");
        Assert.Same(stage, Stage);
        // Switching tracks within a stage reuses the stage controller: the same instance, and one
        // controller for the racing stage.
        Assert.Single(LevelController.Instance.stageControllers, s => s.stageID == StageID.RacingTrack);
        Assert.NotEqual(start, Track.spawnPoints[0].position);
        Assert.Equal(Track.spawnPoints[0].position, Car.transform.position);
        // The second track is set up for 3 laps.
        Assert.Equal(3, Game.level.play.timeTrialData.totalLaps);
    }

    [Fact]
    public void TimeTrialCountsLapsOnlyForwardAndPostsBestTimeWithFirstPrize()
    {
        Race(MapSpotID.RacingTrack, "TimeTrialPlayState");
        var data = Game.level.play.timeTrialData;
        var finish = Point(TrackPointType.FinishLine);
        int coins = ServerBalance("CO");

        Engine.Run(4, 0.25f);
        // The lap clock counts in seconds, compared to whole seconds; a finish crossing after 4
        // seconds is under the lap minimum and counts no lap.
        Assert.Equal(4, data.CurrentLapSecs, 0);
        Hit(finish);
        Assert.Equal(0, data.currentLap);

        // Past the minimum: reversing, a rival and the wrong way count no lap.
        Engine.Run(Rules.timeTrialLapMinSecs - 2, 0.25f);
        Car.vpVehicleController.speed = -5;
        Engine.Step();
        Hit(finish);
        Car.vpVehicleController.speed = 5;
        Hit(finish, Stranger());
        var wrongWay = Get<GameObject>(Get<WrongWayPanelController>(View.levelScreenController, "wrongWayPanelController"), "panel");
        // Facing against the first waypoint for 1.1 seconds raises the wrong-way flag and its
        // panel; a crossing while it is raised counts no lap.
        Car.transform.rotation = Quaternion.LookRotation(-Track.waypointsController.waypoints[0].forward);
        Engine.Run(1.1f);
        Assert.True(Game.level.play.isWrongWay && wrongWay.activeInHierarchy);
        Hit(finish);
        Assert.Equal(0, data.currentLap);
        Car.transform.rotation = Track.waypointsController.waypoints[0].rotation;
        Engine.Run(1.1f);
        Assert.False(wrongWay.activeInHierarchy);
        Hit(finish);
        // The lap counter is zero-based while the HUD shows the lap being driven over the total,
        // so currentLap 1 is shown as "2 / 2".
        Assert.Equal(1, data.currentLap);
        Assert.Equal("2 / 2", Label<TimeTrialHUDController>("lapText").text);

        Engine.Run(Rules.timeTrialLapMinSecs + 1, 0.25f);
        Hit(finish);
        RunUntilState("TimeTrialCompleteState");
        float total = data.TotalTime;
        string board = Board(TrackID.Racing01);
        var trackState = Game.player.data.stateData.GetTrackStateDataByID(TrackID.Racing01);
        Assert.Equal((total, TrackState.Complete), (trackState.value, trackState.State));
        // The board stores the negated, rounded total so that a faster time is a larger value: a
        // total of 65432.4 is posted as -65432.
        Assert.Equal(-(int)Math.Round(total), ServerStatistic(board));
        // The first completion pays the prize: 200 coins on the server and 500 XP locally.
        Assert.Equal(coins + 200, ServerBalance("CO"));
        Assert.Equal(500, Game.player.currencies.xp.value);
        Assert.Equal("TIME TRIAL COMPLETE!", Label<NotificationsPanelController>("title").text);
        Assert.Equal(MagnitudeUtility.DisplayMillis(total), Label<TimeTrialCompleteScreenController>("totalTimeText").text);
        var entry = FirstEntry(View.timeTrialCompleteScreenController.leaderboardPanelController);
        Assert.True(entry.gameObject.activeInHierarchy);
        Assert.Equal(Game.player.user.displayName.ToUpper(), Get<Text>(entry, "userDisplayNameText").text);
        // The leaderboard entry shows the rounded time posted to the server, while the summary
        // text uses the unrounded total.
        Assert.Equal(MagnitudeUtility.DisplayMillis((int)Math.Round(total)), Get<Text>(entry, "valueText").text);

        // A slower second run: the server keeps the best time, and no second prize.
        Click(View.timeTrialCompleteScreenController, "playAgainButton");
        RunUntilState("TimeTrialPlayState");
        Engine.Run(30, 0.25f);
        Hit(finish);
        Engine.Run(30, 0.25f);
        Hit(finish);
        RunUntilState("TimeTrialCompleteState");
        // After the second completion the board still holds the first time, and the coin balance
        // is unchanged.
        Assert.Equal(-(int)Math.Round(total), ServerStatistic(board));
        Assert.Equal(coins + 200, ServerBalance("CO"));

        // The setup screen's leaderboard shows the player on this track only.
        Click(View.timeTrialCompleteScreenController, "levelSetupButton");
        RunUntilState("LevelSetupState");
        var setupBoard = Get<LeaderboardPanelController>(Setup, "leaderboardPanelController");
        Assert.True(FirstEntry(setupBoard).gameObject.activeInHierarchy);
        Click(TrackPanels[1], "selectButton");
        // After selecting the second track, the setup leaderboard panel is hidden.
        Assert.False(setupBoard.gameObject.activeSelf);
        // The grant answers once the server has paid each of the prize's currencies.
        bool paid = false;
        // Apply's promise resolves before the next line runs, so the callback sets paid without
        // any engine step.
        TrackCompleteSystem.Apply(Game.player, Game.level, Game.catalog.prizes[0]).Then(item => paid = true);
        Assert.True(paid);
    }

    [Fact]
    public void RivalsStandBehindThePlayerAndSteerForTheWaypoints()
    {
        Race(MapSpotID.RacingTrack, "TimeTrialPlayState", rivals: true);
        var rivals = Rivals;
        var waypoints = Track.waypointsController.waypoints;
        // Spawn point 0 is the player's; rival i stands at spawn point i + 1, in the AI state,
        // heading for the first waypoint.
        Assert.Equal(Rules.rivalAmount, rivals.Count);
        for (int i = 0; i < rivals.Count; i++)
        {
            Assert.Equal(Track.spawnPoints[i + 1].position, rivals[i].transform.position);
            Assert.IsType<VehicleStates.AIState>(rivals[i].currentState);
            Assert.Equal(waypoints[0].position, rivals[i].navMeshAgent.destination);
        }
        // Placing only the first rival on waypoint 0 advances its destination to waypoint 1 within
        // half a second, while the second rival still heads for waypoint 0, so each rival tracks
        // its own progress.
        rivals[0].transform.position = waypoints[0].position;
        Engine.Run(0.5f);
        Assert.Equal(waypoints[1].position, rivals[0].navMeshAgent.destination);
        Assert.Equal(waypoints[0].position, rivals[1].navMeshAgent.destination);

        // Back on the map, none is left out.
        Pause("exitButton");
        RunUntilState("MapPlayState");
        Assert.Empty(Rivals);

        // Rivals off for the next run: none is put on the track.
        ToSetup(MapSpotID.RacingTrack);
        // The rivals choice is remembered between visits to the setup screen, so it must be
        // switched off explicitly.
        Assert.True(RivalToggles[1].isOn);
        RivalToggles[0].isOn = true;
        PlayFromSetup("TimeTrialPlayState");
        Assert.Empty(Rivals);
    }

    [Fact]
    public void CheckpointsAddTimeAndPostOnlyABetterCountWithAdContinueOnlyWhenTheVideoLoads()
    {
        Race(MapSpotID.OffRoadTrack, "CheckpointsPlayState");
        var data = Game.level.play.checkpointsData;
        string board = Board(TrackID.OffRoad01);
        var complete = View.checkpointsCompleteScreenController;
        // Rules give seconds and checkpointsData counts milliseconds, hence the factor of 1000.
        float extra = Rules.checkpointsExtraSecs * 1000;

        Engine.Run(5, 0.25f);
        Near((Rules.checkpointsInitialSecs - 5) * 1000, data.remainingTime);
        float before = data.remainingTime;
        // A crossing by another vehicle is ignored; the player's crossing counts and hides that
        // checkpoint.
        Hit(Point(TrackPointType.Checkpoint, 0), Stranger());
        Assert.Equal(0, data.totalCheckpoints);
        Hit(Point(TrackPointType.Checkpoint, 0));
        Assert.False(Point(TrackPointType.Checkpoint, 0).gameObject.activeSelf);
        Hit(Point(TrackPointType.Checkpoint, 1));
        Assert.Equal(2, data.totalCheckpoints);
        Assert.Equal("2", Label<CheckpointsHUDController>("totalCheckpointsText").text);
        // Each checkpoint adds the extra seconds to the remaining time: two give before + 2 ×
        // extra, within the Near tolerance.
        Near(before + 2 * extra, data.remainingTime);
        int coins = ServerBalance("CO");
        // Crossing the start point ends the run, posts the checkpoint count (2) to the board and
        // pays the prize.
        Hit(Point(TrackPointType.Start));
        RunUntilState("CheckpointsCompleteState");
        Assert.Equal(2, ServerStatistic(board));
        Assert.Equal(coins + 200, ServerBalance("CO"));
        Assert.Equal("200 coins and 500 XP.", Label<NotificationsPanelController>("content").text);
        // The map button is hidden right at completion; the later run of 3.5 seconds comes before
        // the replay button and the map button are pressed.
        Assert.Null(Shown<Button>(complete, "mapButton"));

        // Play again: the checkpoints show again; one taken and time runs out, the best stays.
        Engine.Run(3.5f);
        Click(complete, "replayButton");
        RunUntilState("CheckpointsPlayState");
        // Play again resets the count and shows the checkpoints again.
        Assert.Equal(0, data.totalCheckpoints);
        Hit(Point(TrackPointType.Checkpoint, 0));
        // With one checkpoint and no more crossings, the timer runs down to exactly 0 within 60
        // seconds, and the run completes with count 1.
        Until("CheckpointsCompleteState", 60);
        Assert.Equal(0, data.remainingTime);
        Assert.Equal(2, ServerStatistic(board));
        // The board keeps the better count of 2 both on the server and in the player's local
        // statistics, and no second prize is paid.
        Assert.Equal(2, Game.player.statistics.GetStatisticByID(board).value);
        Assert.Equal(coins + 200, ServerBalance("CO"));

        // Continue: no video loads, nothing; after a rewarded video, a countdown, then play with
        // the extra seconds.
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = true;
        Click(complete, "continueButton");
        Engine.Run(1);
        Assert.Equal("CheckpointsCompleteState", HostGame.CurrentStateName);
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = false;
        Click(complete, "continueButton");
        RunUntilState("ContinueState");
        RunUntilState("CheckpointsPlayState");
        // A continue restarts the timer at the extra seconds and keeps the checkpoint count of the
        // finished run.
        Near(extra, data.remainingTime);
        Assert.Equal(1, data.totalCheckpoints);
        Until("CheckpointsCompleteState", 20);
        Engine.Run(3.5f);
        Click(complete, "mapButton");
        RunUntilState("MapPlayState");
    }

    [Fact]
    public void PauseHoldsTheRaceAndOffersContinueRestartSettingsAndExit()
    {
        Race(MapSpotID.RacingTrack, "TimeTrialPlayState");
        var data = Game.level.play.timeTrialData;
        var pause = View.pauseScreenController;
        // The car is moved 20 units along z from the first spawn point so the continue can be
        // checked to keep its position.
        Vector3 driven = Track.spawnPoints[0].position + new Vector3(0, 0, 20);
        Car.transform.position = driven;
        Engine.Run(2, 0.25f);

        Click(View.playerPanelController, "pauseButton");
        Assert.Equal("PauseState", HostGame.CurrentStateName);
        // Pausing puts the car in the idle state and freezes the lap clock while the engine keeps
        // running.
        Assert.IsType<VehicleStates.IdleState>(Car.currentState);
        float lap = data.CurrentLapTime;
        Engine.Run(2, 0.25f);
        Assert.Equal(lap, data.CurrentLapTime);
        Click(pause, "settingsButton");
        Click(View.settingsPanelController, "returnButton");
        // The settings and controller panels both return to the pause screen rather than leaving
        // it.
        Click(pause, "controllerButton");
        Click(View.controllerSelectionPanelController, "returnButton");
        Assert.Equal("PauseState", HostGame.CurrentStateName);

        // Continue: a countdown, then the same lap goes on where the car stood.
        Click(pause, "continueButton");
        Assert.Equal("ContinueState", HostGame.CurrentStateName);
        // During the 3-second continue countdown the lap clock stays frozen; it resumes only in
        // the play state.
        Engine.Run(3, 0.25f);
        Assert.Equal(lap, data.CurrentLapTime);
        RunUntilState("TimeTrialPlayState");
        Assert.True(Car.IsInPlayState);
        Assert.Equal(driven, Car.transform.position);

        // Restart: a new run from the first spawn point.
        Pause("restartButton");
        // Restart enters LevelInitState at once, with the lap clock at 0 and the car back at the
        // first spawn point.
        Assert.Equal("LevelInitState", HostGame.CurrentStateName);
        Assert.Equal(0, data.CurrentLapTime);
        Assert.Equal(Track.spawnPoints[0].position, Car.transform.position);
        RunUntilState("TimeTrialPlayState");

        Pause("exitButton");
        RunUntilState("MapPlayState");
        Assert.False(pause.gameObject.activeSelf);
        // Exiting hides the pause screen and reactivates the map stage.
        Assert.True(LevelController.Instance.GetStageControllerByStageID(StageID.Map).gameObject.activeSelf);
    }

    [Fact]
    public void ReplayPlaysEachCarsRecordedRaceFromTheStartAndLoops()
    {
        Race(MapSpotID.RacingTrack, "TimeTrialPlayState", rivals: true);
        Vector3 start = Track.spawnPoints[0].position;
        // Each lap pushes the car 0.25 along z per step until the lap time passes the minimum plus
        // 1 second, then crosses the finish, so both crossings count.
        for (int lap = 0; lap < 2; lap++)
        {
            Assert.True(Engine.RunUntil(() =>
            {
                Car.transform.position += new Vector3(0, 0, 0.25f);
                return Game.level.play.timeTrialData.CurrentLapSecs > Rules.timeTrialLapMinSecs + 1;
            }, 20, 0.125f));
            Hit(Point(TrackPointType.FinishLine));
        }
        RunUntilState("TimeTrialCompleteState");
        var frames = ReplaySystem.Instance.framesData;
        // Frames are recorded throughout the run; each frame carries data for both rivals.
        Assert.InRange(frames.Count, 150, 250);
        Assert.All(frames, f => Assert.Equal(2, f.rivalsData.Count));

        Controller.ToReplayState();
        Engine.Step();
        var rivals = Rivals;
        // Entering replay puts the player's car and every rival in the replay state and starts
        // from the recorded first frame.
        Assert.All(rivals.Append(Car), car => Assert.IsType<VehicleStates.ReplayState>(car.currentState));
        Assert.True(View.replayScreenController.gameObject.activeInHierarchy);
        Assert.Equal(start, Car.transform.position);
        Engine.Run(6, 0.125f);
        Assert.True(Car.transform.position.z > start.z + 3, "the car follows its recorded path");
        for (int i = 0; i < rivals.Count; i++)
        {
            // The rivals' recorded positions keep them at their spawn points, while the player's
            // car follows its recorded push along z.
            Assert.Equal(Track.spawnPoints[i + 1].position, rivals[i].transform.position);
        }

        // As long as the race was, then again from the first spawn point.
        Assert.False(Engine.RunUntil(() => ReplaySystem.Instance.IsFinished, 15, 0.125f));
        Assert.True(Engine.RunUntil(() => ReplaySystem.Instance.IsFinished, 10, 0.125f));
        Engine.Step(0.125f);
        Assert.Equal(start, Car.transform.position);
        Assert.False(ReplaySystem.Instance.IsFinished);

        Click(View.replayScreenController, "exitButton");
        // Exiting the replay returns to the time-trial complete screen and hides the replay
        // screen.
        Assert.Equal("TimeTrialCompleteState", HostGame.CurrentStateName);
        Assert.False(View.replayScreenController.gameObject.activeSelf);
    }
}
