/*
 * Loads the scene for the selected stage while the level setup screen and a loader are shown, with
 * the play button disabled. The map stage is hidden, and the stage scene is made active, loaded
 * additively if needed. Once its stage controller can be found, the loader is hidden and the
 * multiplayer or regular level init state follows.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameStates
{
    public class LevelLoadState : BaseState
    {
        public LevelLoadState() { }

        public override void Enter()
        {
            base.Enter();

            playerPanelController.Hide();
            levelSetupScreenController.Show();
            levelSetupScreenController.SetPlayButtonActive(false);

            loaderController.Show(false);

            StartCoroutine(LoadSceneRoutine());
        }

        public override void Exit()
        {
            base.Exit();

            levelSetupScreenController.Hide();
        }

        public void ToNextState()
        {
            switch (game.level.stageID)
            {
                case StageID.Multiplayer:
                    gameController.ToMultiplayerInitState();
                    break;
                default:
                    gameController.ToLevelInitState();
                    break;
            }
        }

        private IEnumerator LoadSceneRoutine()
        {
            MonoBehaviourSingleton<LevelController>.Instance.GetStageControllerByStageID(StageID.Map).Hide();

            int sceneIndex = (int)game.level.stageID + 1;

            Scene scene = SceneManager.GetSceneByBuildIndex(sceneIndex);

            // A scene that is already loaded is only made active, followed by a one-second wait.
            if (scene.isLoaded)
            {
                SceneManager.SetActiveScene(scene);
                yield return new WaitForSeconds(1);
            }
            else
            {
                AsyncOperation async = SceneManager.LoadSceneAsync(sceneIndex, LoadSceneMode.Additive);
                // While activation is held off, Unity stops reporting progress at 0.9. The loop
                // below waits for that value and then lets the scene activate.
                async.allowSceneActivation = false;

                while (async.progress < 0.9f)
                {
                    yield return new WaitForSeconds(Time.deltaTime);
                }

                async.allowSceneActivation = true;
            }

            // Polls about once per frame until the stage controller for this stage can be found.
            // Activation only completes some time after allowSceneActivation is set.
            while (levelController.GetStageControllerByStageID(game.level.stageID) == null)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }

            loaderController.Hide();
            SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(sceneIndex));
            ToNextState();
        }
    }
}
