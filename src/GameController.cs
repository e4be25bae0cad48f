using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using RSG;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameStates;

/// <summary>
/// The game's flow: a state machine over the GameStates, held as components on this GameObject.
/// Its start sets up the screens and systems, logs in as a guest, loads the player and the title
/// data from the game server into game, loads the map scene and enters PlayerInitState. A failed
/// load shows the no-connection panel, whose button runs the start again.
/// </summary>
public class GameController : StateMachine
{
    #region Fields

    /// <summary>
    /// Build index of the map scene, loaded additively beside the boot scene.
    /// </summary>
    private const int MapSceneBuildIndex = 1;

    /// <summary>
    /// Every screen and panel the states show.
    /// </summary>
    public ViewController viewController;

    /// <summary>
    /// The data the states read and change. Each run of the start makes a new one.
    /// </summary>
    public Game game = new Game();

    /// <summary>
    /// True when this start's login made the account.
    /// </summary>
    private bool isNewPlayer;

    #endregion

    #region Unity lifecycle

    private void Start()
    {
        InitSystems();

        StartGame();
    }

    #endregion

    #region Start

    /// <summary>
    /// Logs in and loads everything into a new game, then loads the map scene and enters
    /// PlayerInitState; any failure on the way enters NoConnectionState.
    /// </summary>
    public void StartGame()
    {
        game = new Game();

        LoginService.LoginWithCustomID(Config.Instance.DeviceID)
            .Then(newlyCreated =>
            {
                isNewPlayer = newlyCreated;
                return LoadCatalog();
            })
            .Then(LoadUser)
            .Then(LoadInventoryAndCurrencies)
            .Then(LoadStatistics)
            .Then(LoadPlayerData)
            .Then(LoadCollectableBoxesData)
            .Then(LoadPublisherData)
            .Then(() =>
            {
                InitDataSystems();

                StartCoroutine(LoadMapSceneRoutine());
            })
            .Catch(ex =>
            {
                Debug.LogException(new UnityException(ex.Message));

                ToNoConnectionState();
            });
    }

    /// <summary>
    /// What needs no server data, done once: the data assets, the screens and the ads.
    /// </summary>
    private void InitSystems()
    {
        DataSystem.Instance.Init();

        viewController.Init();

        AdSystem.Instance.Init(Config.Instance.AdSystemAppID);
    }

    /// <summary>
    /// The systems that take the loaded data: the language from the user, the store products from
    /// the catalog, and the music from the settings once they are one object.
    /// </summary>
    private void InitDataSystems()
    {
        InitSettingsData();

        LocalizationSystem.Instance.Init(game.player.user);
        IAPsSystem.Instance.Init(game.catalog);
        AudioSystem.Instance.Init();
    }

    /// <summary>
    /// The settings panels write Config's settings and the level screen reads the player's, so
    /// both point at one object. A new player starts from Config's settings, saved at once, so
    /// every later start finds them on the server; anyone else keeps the saved ones.
    /// </summary>
    private void InitSettingsData()
    {
        if (isNewPlayer)
        {
            game.player.data.settingsData = Config.Instance.settingsData;

            SaveSettingsData();
        }
        else
        {
            Config.Instance.settingsData = game.player.data.settingsData;
        }
    }

    private IPromise LoadCatalog()
    {
        return CatalogService.GetCatalog().Then(catalog =>
        {
            game.catalog = catalog;
        });
    }

    private IPromise LoadUser()
    {
        return UserService.GetUser().Then(user =>
        {
            game.player.user = user;
        });
    }

    /// <summary>
    /// One inventory request gives both the owned items and the currency balances.
    /// </summary>
    private IPromise LoadInventoryAndCurrencies()
    {
        Promise promise = new Promise();

        PlayFabClientAPI.GetUserInventory(new GetUserInventoryRequest(), result =>
        {
            try
            {
                game.player.inventory = InventoryService.InventoryFromPlayFabInventory(result.Inventory);
                game.player.currencies.SetCurrencies(CurrencyService.CurrenciesFromPlayFabCurrencies(result.VirtualCurrency));

                promise.Resolve();
            }
            catch (Exception ex)
            {
                promise.Reject(ex);
            }
        },
        error =>
        {
            promise.Reject(new Exception(error.ErrorMessage));
        });

        return promise;
    }

    private IPromise LoadStatistics()
    {
        return StatisticService.GetStatistics().Then(statistics =>
        {
            game.player.statistics = statistics;
        });
    }

    private IPromise LoadPlayerData()
    {
        return PlayerDataService.GetPlayerData().Then(playerData =>
        {
            game.player.data = playerData;
        });
    }

    private IPromise LoadCollectableBoxesData()
    {
        return CollectableBoxesDataService.GetCollectableBoxesData().Then(collectableBoxesData =>
        {
            game.collectableBoxesData = collectableBoxesData;
        });
    }

    private IPromise LoadPublisherData()
    {
        return PublisherDataService.GetPublisherData().Then(publisherData =>
        {
            game.publisherData = publisherData;
        });
    }

    /// <summary>
    /// Loads the map scene once (a later start finds it loaded), waits until its stage has
    /// registered with the level, makes it the active scene, then finishes the start.
    /// </summary>
    private IEnumerator LoadMapSceneRoutine()
    {
        if (!SceneManager.GetSceneByBuildIndex(MapSceneBuildIndex).isLoaded)
        {
            AsyncOperation async = SceneManager.LoadSceneAsync(MapSceneBuildIndex, LoadSceneMode.Additive);
            async.allowSceneActivation = false;

            // Progress stops at 0.9 while activation is held back.
            while (async.progress < 0.9f)
            {
                yield return null;
            }

            async.allowSceneActivation = true;
        }

        while (MonoBehaviourSingleton<LevelController>.Instance.GetStageControllerByStageID(StageID.Map) == null)
        {
            yield return null;
        }

        // The map is the active scene from here on: TitleState unloads the stage scene when the
        // active scene is not the map.
        SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(MapSceneBuildIndex));

        InitDataPanels();

        QueueInitialTutorialScenes();

        ToPlayerInitState();
    }

    /// <summary>
    /// The panels that take data. The settings and controller panels save the settings whenever
    /// they close.
    /// </summary>
    private void InitDataPanels()
    {
        viewController.rateUsPanelController.Init(game.publisherData, game.player.data);
        viewController.settingsPanelController.Init(game.player.user, SaveSettingsData);
        viewController.controllerSelectionPanelController.Init(SaveSettingsData);
    }

    /// <summary>
    /// Until the initial tutorial is complete, its scenes play in order as the player heads for
    /// the map (see ToMapInitState). A player of the previous version (its coins still in
    /// PlayerPrefs) gets the scene that gives the old coins and distance back instead.
    /// </summary>
    private void QueueInitialTutorialScenes()
    {
        if (game.player.data.achievementsStateData.IsInitialTutorialComplete)
        {
            return;
        }

        if (LocalDataBackupSystem.CanApply(game.player.data.userData))
        {
            game.tutorialScenes.Add(DataSystem.Instance.tutorialData.GetTutorialSceneByID(TutorialSceneID.PreviousVersionPlayerTutorialComplete));
        }
        else
        {
            game.tutorialScenes.AddRange(DataSystem.Instance.tutorialData.initialScenes);
        }
    }

    private void SaveSettingsData()
    {
        PlayerDataService.SetPlayerData(new List<string> { PlayerData.SettingsDataKey }, game.player.data)
            .Catch(ex =>
            {
                Debug.LogException(new UnityException(ex.Message));
            });
    }

    #endregion

    #region States

    public void ToPlayerInitState()
    {
        ChangeState<PlayerInitState>();
    }

    public void ToNoConnectionState()
    {
        ChangeState<NoConnectionState>();
    }

    public void ToTitleState()
    {
        ChangeState<TitleState>();
    }

    /// <summary>
    /// While tutorial scenes are queued, the next one plays instead of the map.
    /// </summary>
    public void ToMapInitState()
    {
        if (game.tutorialScenes.Any())
        {
            TutorialScene tutorialScene = game.tutorialScenes.First();
            game.tutorialScenes.RemoveAt(0);

            ToTutorialState(tutorialScene);
        }
        else
        {
            ChangeState<MapInitState>();
        }
    }

    public void ToMapPlayState()
    {
        ChangeState<MapPlayState>();
    }

    public void ToMapState()
    {
        ChangeState<MapState>();
    }

    public void ToLevelSetupState()
    {
        ChangeState<LevelSetupState>();
    }

    public void ToLevelInitState()
    {
        ChangeState<LevelInitState>();
    }

    public void ToTimeTrialPlayState()
    {
        ChangeState<TimeTrialPlayState>();
    }

    public void ToCheckpointPlayState()
    {
        ChangeState<CheckpointsPlayState>();
    }

    public void ToCheckpointsCompleteState()
    {
        ChangeState<CheckpointsCompleteState>();
    }

    public void ToContinueState()
    {
        ChangeState<ContinueState>();
    }

    public void ToPauseState()
    {
        ChangeState<PauseState>();
    }

    public void ToReplayState()
    {
        ChangeState<ReplayState>();
    }

    public void ToGarageInitState()
    {
        ChangeState<GarageInitState>();
    }

    public void ToGarageState()
    {
        ChangeState<GarageState>();
    }

    public void ToRCShopState()
    {
        ChangeState<RCShopState>();
    }

    public void ToIAPsState()
    {
        ChangeState<IAPsState>();
    }

    /// <summary>
    /// A multiplayer track starts MultiplayerTimeTrialState, the player's time trial on it.
    /// </summary>
    public void ToMultiplayerInitState()
    {
        ChangeState<MultiplayerTimeTrialState>();
    }

    /// <summary>
    /// The scene is handed over after the current state's Exit, which clears the scene a
    /// TutorialState held, so one scene can follow another.
    /// </summary>
    public void ToTutorialState(TutorialScene tutorialScene)
    {
        TutorialState tutorialState = GetState<TutorialState>();

        ChangeState(tutorialState, () => tutorialState.tutorialScene = tutorialScene);
    }

    public void ToTransitionState(TransitionData transitionData)
    {
        GameStates.TransitionState transitionState = GetState<GameStates.TransitionState>();

        ChangeState(transitionState, () => transitionState.SetTransitionData(transitionData));
    }

    /// <summary>
    /// Enters the state of that full type name (as typeof(T).ToString() gives it). The map goes
    /// through ToMapInitState, so queued tutorial scenes still come first.
    /// </summary>
    public void ToNextState(string stateTypeName)
    {
        Type stateType = Type.GetType(stateTypeName);

        if (stateType == typeof(MapInitState))
        {
            ToMapInitState();
        }
        else
        {
            ChangeState(stateType);
        }
    }

    public void ToPreviousState()
    {
        PreviousState();
    }

    #endregion
}
