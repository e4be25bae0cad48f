/*
 * Drives the static virtual camera, applying the Static mode offsets on each Play while the state
 * is active.
 */
namespace CameraStates
{
	public class StaticState : BaseState
	{
		public StaticState()
		{
		}

		public override void Enter()
		{
			base.Enter();

			SetVirtualCamera(staticVirtualCamera);
			SetTarget(staticVirtualCamera);
			staticVirtualCamera.enabled = true;
		}

		public override void Play()
		{
			base.Play();

			FollowTarget(CameraMode.Static);
		}

		public override void Exit()
		{
			base.Exit();

			staticVirtualCamera.enabled = false;
		}
	}
}
