/*
 * Enables the transition camera while active. For the FadeInFadeOut type it returns the controller
 * to its previous state after transitionData.time seconds.
 */
using System.Collections;
using UnityEngine;
using Cinemachine;

namespace CameraStates
{
	public class TransitionState : BaseState
	{
		public TransitionState()
		{
		}

		public override void Enter()
		{
			base.Enter();
			if (transitionData.type == TransitionType.FadeInFadeOut)
			{
				StartCoroutine(TransitionRoutine());
			}
			transitionCamera.enabled = true;
		}

		public override void Exit()
		{
			base.Exit();
			// Cancels a pending return, so leaving this state early cannot switch states again
			// later.
			StopAllCoroutines();
			transitionCamera.enabled = false;
		}

		private IEnumerator TransitionRoutine()
		{
			yield return new WaitForSeconds(transitionData.time);
			cameraController.ToPreviousState();
		}
	}
}
