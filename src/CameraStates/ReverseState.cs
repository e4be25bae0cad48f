/*
 * Drives the reverse virtual camera, applying the Reverse mode offsets on each Play while the
 * state is active.
 */
namespace CameraStates
{
	public class ReverseState : BaseState
	{
		public ReverseState()
		{
		}

		public override void Enter()
		{
			base.Enter();

			SetVirtualCamera(reverseVirtualCamera);
			SetTarget(reverseVirtualCamera);
			reverseVirtualCamera.enabled = true;
		}

		public override void Play()
		{
			base.Play();

			FollowTarget(CameraMode.Reverse);
		}

		public override void Exit()
		{
			base.Exit();

			reverseVirtualCamera.enabled = false;
		}
	}
}
