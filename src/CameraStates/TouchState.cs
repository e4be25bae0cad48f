/*
 * Orbits a free-look camera around the target with touch drags. Enter seeds both axes from the
 * target's Touch offset. Each drag event turns the drag into axis input, and that input is zeroed
 * on any axis that has already passed its bound and is still pushing outward. The drag events are
 * subscribed in AddListeners and unsubscribed in RemoveListeners.
 */
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

namespace CameraStates
{
	public class TouchState : BaseState
	{
		[Header("Speed")]
		public float ySpeed;
		public float xSpeed;
		public float initialYRotation;
		[Header("Settings")]
		[SerializeField] private List<float> yRotationBounds = new List<float> { 0, 30.0f };
		[SerializeField] private List<float> xRotationBounds = new List<float> { -90, 90.0f };
		/// <summary>
		/// Base values for the Y axis (index 0) and the X axis (index 1). With the defaults, X is
		/// allowed from 90-90=0 to 90+90=180.
		/// </summary>
		[SerializeField] private List<float> initialAxis = new List<float> { 0, 90 };

		public bool YRotationIsOutOfBounds
		{
			get
			{
				// Checks bounds only against the direction of motion, so an axis past its limit
				// can still move back. With the defaults, a Y value of 35 blocks ySpeed 0.1 but
				// allows ySpeed -0.1.
				if (touchFreeLookCamera.m_YAxis.Value < initialAxis[0] + yRotationBounds[0] && ySpeed < 0)
				{
					return true;
				}
				if (touchFreeLookCamera.m_YAxis.Value > initialAxis[0] + yRotationBounds[1] && ySpeed > 0)
				{
					return true;
				}
				return false;
			}
		}

		public bool XRotationIsOutOfBounds
		{
			get
			{
				if (touchFreeLookCamera.m_XAxis.Value < initialAxis[1] + xRotationBounds[0] && xSpeed < 0)
				{
					return true;
				}
				if (touchFreeLookCamera.m_XAxis.Value > initialAxis[1] + xRotationBounds[1] && xSpeed > 0)
				{
					return true;
				}
				return false;
			}
		}

		public TouchState()
		{
		}

		public override void Enter()
		{
			base.Enter();
			// SetTarget must run first, because SetVehiclePosition reads the cameraTargetComponent
			// that it assigns.
			SetTarget(touchFreeLookCamera);
			SetVehiclePosition();
			initialYRotation = transform.rotation.eulerAngles.y;
			touchFreeLookCamera.enabled = true;
		}

		public override void Exit()
		{
			base.Exit();
			touchFreeLookCamera.enabled = false;
		}

		public void OnDragEvent(TouchData touchData)
		{
			// The Y drag is negated and both axes are scaled down, so a clamped drag of (50, 200)
			// gives xSpeed 0.05 and ySpeed -0.2.
			ySpeed = -touchData.ClampedValue.y / 1000f;
			xSpeed = touchData.ClampedValue.x / 1000f;
			touchFreeLookCamera.m_YAxis.m_InputAxisValue = ySpeed;
			// The bound test reads ySpeed, which was just set, so it judges the current drag
			// direction.
			if (YRotationIsOutOfBounds)
			{
				touchFreeLookCamera.m_YAxis.m_InputAxisValue = 0;
			}
			touchFreeLookCamera.m_XAxis.m_InputAxisValue = xSpeed;
			if (XRotationIsOutOfBounds)
			{
				touchFreeLookCamera.m_XAxis.m_InputAxisValue = 0;
			}
		}

		public void OnEndDragEvent(TouchData touchData)
		{
			// Zeroing both inputs stops the orbit as soon as the finger lifts.
			touchFreeLookCamera.m_YAxis.m_InputAxisValue = 0f;
			touchFreeLookCamera.m_XAxis.m_InputAxisValue = 0f;
		}

		protected override void AddListeners()
		{
			base.AddListeners();
			TouchPanelController.DragEvent += OnDragEvent;
			TouchPanelController.EndDragEvent += OnEndDragEvent;
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();
			TouchPanelController.DragEvent -= OnDragEvent;
			TouchPanelController.EndDragEvent -= OnEndDragEvent;
		}

		private void SetVehiclePosition()
		{
			var touchOffset = cameraTargetComponent.GetCameraTransposerOffsetPositionByCameraMode(CameraMode.Touch);
			// The x and y of the Touch transposer offset are used directly as axis values, not as
			// a position.
			touchFreeLookCamera.m_YAxis.Value = touchOffset.y;
			touchFreeLookCamera.m_XAxis.Value = touchOffset.x;
		}
	}
}
