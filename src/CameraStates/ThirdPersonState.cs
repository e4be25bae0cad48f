/*
 * Drives the third-person virtual camera and reapplies the ThirdPerson mode offsets on each Play
 * until Exit disables it.
 */
using UnityEngine;
using Cinemachine;

namespace CameraStates
{
	public class ThirdPersonState : BaseState
	{
		public ThirdPersonState()
		{
		}

		public override void Enter()
		{
			base.Enter();

			SetVirtualCamera(thirdPersonVirtualCamera);
			SetTarget(thirdPersonVirtualCamera);
			thirdPersonVirtualCamera.enabled = true;
		}

		public override void Play()
		{
			base.Play();

			FollowTarget(CameraMode.ThirdPerson);
		}

		public override void Exit()
		{
			base.Exit();

			thirdPersonVirtualCamera.enabled = false;
		}
	}
}
