/*
 * Switches among Cinemachine cameras by running one camera state at a time and forwarding Update
 * and LateUpdate to it. Each To method stores the target or transition data that the state will
 * read, then changes state, in most cases skipping the change when that state is already current.
 * Awake turns the listed cameras off first, so a camera is enabled only when a state turns it on.
 */
using Cinemachine;
using UnityEngine;

public class CameraController : StateMachine
{
    #region Fields
    private static CameraController instance;

    [HideInInspector]
    public Transform target;

    public CinemachineVirtualCamera thirdPersonVirtualCamera;
    public CinemachineVirtualCamera rcVirtualCamera;
    public CinemachineVirtualCamera reverseVirtualCamera;
    public CinemachineVirtualCamera staticVirtualCamera;
    public CinemachineFreeLook touchFreeLookCamera;

    [HideInInspector]
    public CinemachineClearShot clearShotCamera;

    public CinemachineVirtualCamera transitionCamera;
    #endregion

    #region Properties
    /// <summary>
    /// Finds the scene instance on first access and caches it for later calls.
    /// </summary>
    public static CameraController Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<CameraController>();

            return instance;
        }
    }

    public bool InFollowState => thirdPersonVirtualCamera.enabled || rcVirtualCamera.enabled;

    /// <summary>
    /// Checks the cameras in a fixed priority order and returns the first one enabled, or null when
    /// none of the four is on; the static, touch and transition cameras are never returned.
    /// </summary>
    public CinemachineVirtualCameraBase ActiveCamera
    {
        get
        {
            if (thirdPersonVirtualCamera.enabled)
               return thirdPersonVirtualCamera;
            
            if (rcVirtualCamera.enabled)
               return rcVirtualCamera;
            
            if (reverseVirtualCamera.enabled)
               return reverseVirtualCamera;
            
            if (clearShotCamera != null && clearShotCamera.enabled)
               return clearShotCamera;
            
            return null;
        }
    }

    public TransitionData transitionData;
    #endregion

    #region MonoBehaviour Functions
    void Awake()
    {
        thirdPersonVirtualCamera.enabled = false;
        rcVirtualCamera.enabled = false;
        staticVirtualCamera.enabled = false;
        touchFreeLookCamera.enabled = false;
        transitionCamera.enabled = false;
    }

    void Update()
    {
        if (currentState)
            currentState.Play();
    }

    void LateUpdate()
    {
        if (currentState)
            currentState.LatePlay();
    }

    #endregion

    #region CameraController

    public void ToStaticState(Transform target)
    {
        this.target = target;

        ChangeState<CameraStates.StaticState>();
    }

    /// <summary>
    /// Picks the state from the saved camera mode; any mode other than third person or RC leaves
    /// the state unchanged.
    /// </summary>
    public void ToFollowState()
    {
        switch (Config.Instance.settingsData.cameraMode)
        {
            case CameraMode.ThirdPerson:
                if (!IsCurrentState(typeof(CameraStates.ThirdPersonState)))
                    ChangeState<CameraStates.ThirdPersonState>();

                break;

            case CameraMode.RC:
                if (!IsCurrentState(typeof(CameraStates.RCState)))
                    ChangeState<CameraStates.RCState>();

                break;
        }
    }

    public void ToFollowState(Transform target)
    {
        this.target = target;

        ToFollowState();
    }

    public void ToRCState(Transform target)
    {
        this.target = target;

        if (!IsCurrentState(typeof(CameraStates.RCState)))
            ChangeState<CameraStates.RCState>();
    }

    public void ToReverseState()
    {
        ChangeState<CameraStates.ReverseState>();
    }

    /// <summary>
    /// Reads the previous target's name before replacing it, so a target must already be set; the
    /// touch state restarts when the vehicle changes, even if that state is already active.
    /// </summary>
    public void ToTouchState(Transform target)
    {
        var lastTouchedVehicleName = this.target.name;

        this.target = target;

        if (!IsCurrentState(typeof(CameraStates.TouchState)) || lastTouchedVehicleName != target.name)
            ChangeState<CameraStates.TouchState>();
    }

    public void ToClearShotState(Transform target, CinemachineVirtualCameraBase cam)
    {
        this.target = target;
        // The cast yields null when the camera is not a ClearShot, and ActiveCamera checks for
        // that null.
        clearShotCamera = cam as CinemachineClearShot;

        ChangeState<CameraStates.ClearShotState>();
    }

    public void ToTransitionState(TransitionData transitionData)
    {
        // Ignores requests while a transition is running, so the running transition's data is not
        // overwritten.
        if (IsCurrentState(typeof(CameraStates.TransitionState)))
            return;

        this.transitionData = transitionData;

        ChangeState<CameraStates.TransitionState>();
    }

    public void ToPreviousState()
    {
        PreviousState();
    }
    #endregion
}
