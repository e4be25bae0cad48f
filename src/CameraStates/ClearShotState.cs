/*
 * Points the clear-shot camera and each of its child cameras at the target, enables them all on
 * Enter, and disables only the parent on Exit.
 */
using Cinemachine;
using System.Linq;

namespace CameraStates
{
	public class ClearShotState : BaseState
	{
		public ClearShotState()
		{
		}

		public override void Enter()
		{
			base.Enter();
			cameraTargetComponent = target.GetComponent<CameraTargetComponent>();
			clearShotCamera.LookAt = target;
			clearShotCamera.ChildCameras.ToList().ForEach((CinemachineVirtualCameraBase cam) =>
			{
				cam.LookAt = target;
				cam.enabled = true;
			});
			clearShotCamera.enabled = true;
		}

		public override void Exit()
		{
			base.Exit();
			// Checks for null before disabling the parent camera.
			if (clearShotCamera != null)
			{
				clearShotCamera.enabled = false;
			}
		}
	}
}
