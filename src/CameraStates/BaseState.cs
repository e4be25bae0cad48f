/*
 * Drives one camera mode as a state on the object that carries the CameraController and Camera.
 * Awake copies the controller's virtual cameras into fields, and the properties read the target,
 * clear-shot camera, transition camera and transition data from the controller each time they are
 * used. A subclass's Enter calls SetVirtualCamera and then SetTarget, and Play calls FollowTarget.
 * FollowTarget needs the Cinemachine components cached by SetVirtualCamera and the
 * CameraTargetComponent found by SetTarget. Together they apply the offsets for the given mode.
 */
using UnityEngine;
using Cinemachine;

namespace CameraStates
{
	public class BaseState : State
	{
		protected CameraController cameraController;
		protected Camera cam;
		protected CinemachineVirtualCamera thirdPersonVirtualCamera;
		protected CinemachineVirtualCamera rcVirtualCamera;
		protected CinemachineVirtualCamera reverseVirtualCamera;
		protected CinemachineVirtualCamera staticVirtualCamera;
		protected CinemachineFreeLook touchFreeLookCamera;
		protected CinemachineTransposer cinemachineTransposer;
		protected CinemachineComposer cinemachineComposer;
		protected CameraTargetComponent cameraTargetComponent;

		protected Transform target { get { return cameraController.target; } }

		protected CinemachineClearShot clearShotCamera { get { return cameraController.clearShotCamera; } }

		protected CinemachineVirtualCamera transitionCamera { get { return cameraController.transitionCamera; } }

		protected TransitionData transitionData { get { return cameraController.transitionData; } }

		private void Awake()
		{
			// Both components must be on this same GameObject, or every later camera field is left
			// unset.
			cameraController = GetComponent<CameraController>();
			cam = GetComponent<Camera>();
			thirdPersonVirtualCamera = cameraController.thirdPersonVirtualCamera;
			rcVirtualCamera = cameraController.rcVirtualCamera;
			reverseVirtualCamera = cameraController.reverseVirtualCamera;
			staticVirtualCamera = cameraController.staticVirtualCamera;
			touchFreeLookCamera = cameraController.touchFreeLookCamera;
		}

		public override void Enter()
		{
			base.Enter();
		}

		public override void Exit()
		{
			base.Exit();
		}

		/// <summary>
		/// Fills each cached component only while it is still null, so the first camera passed in
		/// fixes them for this state instance. A camera that lacks a transposer or composer leaves
		/// that field null, and FollowTarget then skips it.
		/// </summary>
		protected void SetVirtualCamera(CinemachineVirtualCamera virtualCamera)
		{
			if (cinemachineTransposer == null)
			{
				cinemachineTransposer = virtualCamera.GetCinemachineComponent<CinemachineTransposer>();
			}
			if (cinemachineComposer == null)
			{
				cinemachineComposer = virtualCamera.GetCinemachineComponent<CinemachineComposer>();
			}
		}

		/// <summary>
		/// Runs from Play, so it reapplies the mode's offsets on each call and picks up any changes
		/// made to the target's offset list.
		/// </summary>
		protected void FollowTarget(CameraMode cameraMode)
		{
			if (cinemachineTransposer != null)
			{
				cinemachineTransposer.m_FollowOffset = cameraTargetComponent.GetCameraTransposerOffsetPositionByCameraMode(cameraMode);
			}

			if (cinemachineComposer != null)
			{
				cinemachineComposer.m_TrackedObjectOffset = cameraTargetComponent.GetCameraComposerOffsetPositionByCameraMode(cameraMode);
			}
		}

		protected void SetTarget(CinemachineVirtualCameraBase virtualCamera)
		{
			// Looks up the offset table from the current target each time, so the active state
			// follows a change of target made on the controller.
			cameraTargetComponent = target.GetComponent<CameraTargetComponent>();
			virtualCamera.Follow = target;
			virtualCamera.LookAt = target;
		}
	}
}
