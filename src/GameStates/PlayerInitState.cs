/*
 * Runs the player start-up sequence while the title screen is shown. After an optional tutorial
 * data reset, it runs several init steps, some synchronous and some promise-based, and five of
 * them add one to the shared state counter when done. A polling coroutine waits for that counter
 * to reach five, then saves user, vehicle customization and vehicle stats data, initializes
 * achievements and moves to the title state. If the counter is still short after ten seconds, or
 * the tutorial reset rejects, the no-connection state is requested instead. Exit stops the polling
 * coroutine.
 */
using System;
using Cinemachine;
using System.Collections;
using System.Collections.Generic;
using RSG;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VehiclePhysics;

namespace GameStates
{
    public class PlayerInitState : BaseState
    {
        /// <summary>
        /// Number of increments the sequence needs. The display name, player init, user data,
        /// customization and avatar steps each add one, while the collectable reset and close-time
        /// systems add none.
        /// </summary>
        private const int INIT_STATE = 5;
        private const int INIT_SECS = 10;

        /// <summary>
        /// Reset to 0 by the coroutine, then raised both synchronously and from promise callbacks.
        /// </summary>
        private int state = 0;
        private float secs = 0;
        private Coroutine toNextScreenCoroutine;

        public override void Enter()
        {
            base.Enter();

            loaderController.Show(false);

			titleScreenController.Show();

            // InitPlayer, and with it the timeout routine, runs only once the tutorial reset
            // resolves or is not needed. On rejection the no-connection state follows.
            ApplyTutorialDataResetSystem(InitPlayer);
        }

        public override void Exit()
        {
            base.Exit();

            loaderController.Hide();

            titleScreenController.Hide();

            // Stops the polling routine so it can no longer save data or switch state after this
            // state is left.
            if (toNextScreenCoroutine != null)
            {
                StopCoroutine(toNextScreenCoroutine);

                toNextScreenCoroutine = null;
            }
        }

        public void InitPlayer()
        {
            // This must start first. StartCoroutine runs the routine up to its first yield at
            // once, setting state and secs to 0. If it were started after the synchronous steps,
            // it would wipe their increments and the count could never reach 5.
            toNextScreenCoroutine = StartCoroutine(ToNextScreenRoutine());

			ApplyUserTitleDisplayNameUpdateSystem();
			
			ApplyPlayerInitSystem();

			InitPlayerUserDataData();

            InitPlayerState();

            InitOnApplicationCloseSystems();

            InitPlayerCustomizationData();

            GetFacebookPicture();
        }

        private IEnumerator ToNextScreenRoutine()
        {
            state = 0;

            secs = 0;

            // Polls every 0.1 s, so secs passes 10 after about 101 polls. A rejected display name
            // update or player init never adds its step, so such a run can only end through the
            // timeout.
            while (state < INIT_STATE)
            {
                yield return new WaitForSeconds(0.1f);

                secs += 0.1f;

                if (secs > INIT_SECS)
                {
                    gameController.ToNoConnectionState();
                }
            }
            
            // Reached only once all five steps are counted. The listed keys name which parts of
            // the player data are written.
            PlayerDataService.SetPlayerData(new List<string>() 
            { 
                "UserData",
                "VehiclesCustomizationsData",
                "VehiclesStatsData"
            }, 
                game.player.data);
			
			Singleton<AchievementsSystem>.Instance.Init(DataSystem.Instance.progressionData, game.player, game.catalog);

			gameController.ToTitleState();
        }

        private void ApplyTutorialDataResetSystem(Action onResolve)
        {
            if (TutorialDataResetSystem.CanApply(game.player.data.achievementsStateData))
            {
                TutorialDataResetSystem.Apply(game.player, DataSystem.Instance.tutorialData)
                    .Then(onResolve)
                    .Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));

                        gameController.ToNoConnectionState();
                    });
            }
            else
            {
                onResolve.Invoke();
            }
        }
        
        private void ApplyPlayerInitSystem()
        {
            if (PlayerInitSystem.CanApply(game.player))
            {
                PlayerInitSystem.Apply(game.player, game.catalog)
                    .Then(() =>
                    {
                        // There is no Catch here, so a rejection leaves the count one short.
                        state++;
                    });
            }
            else
            {
                state++;
            }
        }
        
        private void ApplyUserTitleDisplayNameUpdateSystem()
        {
            if (string.IsNullOrEmpty(game.player.user.displayName))
            {
                // An empty name is sent and the returned name is stored locally. A failure is only
                // logged and adds nothing to the count.
                UserService.UpdateDisplayName(string.Empty)
                    .Then(displayName =>
                    {
                        game.player.user.displayName = displayName;

                        state++;
                    })
                    .Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });
            }
            else
            {
                state++;
            }
        }

		private void InitPlayerUserDataData()
		{
			game.player.data.userData.totalSessions++;

			if (game.player.data.userData.IsFirstSession)
			{
				game.player.data.userData.hasAcceptedPrivacy = true;
			}

			// A due rate-us reminder is prompted at the title and recorded, so the next one counts
			// from this session and date.
			if (rateUsPanelController.ShouldShow(game.player.data.userData))
			{
				rateUsPanelController.SetEventPrompt();
				game.player.data.userData.LastRateUsReminderDate = DateTime.Now;
				game.player.data.userData.lastRateUsReminderTotalSessions = game.player.data.userData.totalSessions;
			}

			state++;
		}
		
		private void InitPlayerState()
		{
            // The level starts with the vehicle saved in the player state. This method adds
            // nothing to the count, so the collectable reset is not awaited and a failure is only
            // logged.
            game.level.vehicleID = game.player.data.stateData.vehicleID;

            if (PlayerCollectableDataResetSystem.CanApply(game.collectableBoxesData, game.player.data))
            {
                PlayerCollectableDataResetSystem.Apply(game.collectableBoxesData, game.player.data, game.session)
                    .Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });
            }
        }

        public void InitPlayerCustomizationData()
        {
            // The catalog is applied first so that an empty save can be seeded from it. The saved
            // vehicle data is then applied over the customization, and the vehicle data is rebuilt
            // from the result.
            game.player.customizationData.SetVehiclesData(game.catalog);

            if (game.player.data.vehiclesData.IsEmpty)
            {
                game.player.data.vehiclesData.Init(game.player.customizationData);
            }

            game.player.customizationData.SetVehiclesData(game.player.data.vehiclesData);

            game.player.data.vehiclesData.Init(game.player.customizationData);

            state++;
        }

        public void InitOnApplicationCloseSystems()
        {
            // None of these three systems changes the count, so they do not delay the move to the
            // title state.
            PlayerTotalDistanceUpdateSystem.Apply(game.player);

            PlayerTotalTimeUpdateSystem.Apply(game.player);

            PlayerDataUpdateSystem.Apply(game.player.data, game.player.customizationData);
        }

        private void GetFacebookPicture()
        {
            // Success and failure both count, so a missing avatar never blocks start-up.
            if (FacebookAvatarImageSystem.CanApply(game.player.user))
            {
                FacebookAvatarImageSystem.Apply(game.player.user)
                    .Then(() =>
                    {
                        state++;
                    })
                    .Catch(ex =>
                    {
                        Debug.LogException(ex);
                        
                        state++;
                    });
            }
            else
            {
                state++;
            }
        }
    }
}
