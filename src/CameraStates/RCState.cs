/*
 * Drives the RC virtual camera, applying the RC offsets on each Play while the state is active.
 */
namespace CameraStates
{
	public class RCState : BaseState
	{
		public RCState()
		{
		}

		public override void Enter()
		{
			base.Enter();

			SetVirtualCamera(rcVirtualCamera);
			SetTarget(rcVirtualCamera);
			rcVirtualCamera.enabled = true;
		}

		public override void Play()
		{
			base.Play();

			FollowTarget(CameraMode.RC);
		}

		public override void Exit()
		{
			base.Exit();

			rcVirtualCamera.enabled = false;
		}
	}
}
