/*
 * Every physics step copies the gas, brake, handbrake and turbo button values into the shared
 * InputSystem input data. Unity does not call FixedUpdate while the object is inactive, so a
 * hidden panel stops writing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GasJoystickInputPanelController : BaseMonoBehaviour
{
    [Header("Joystick")]

    [SerializeField]
    private ButtonController gasButtonController;

    [SerializeField]
    private ButtonController brakeButtonController;

    [SerializeField]
    private ButtonController handbrakeButtonController;

    [SerializeField]
    private ButtonController turboButtonController;

    private void FixedUpdate()
    {
        SetInput();
    }

    private void SetInput()
    {
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.gas = gasButtonController.inputValue;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.brake = brakeButtonController.inputValue;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.handbrake = handbrakeButtonController.inputValue;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.turbo = turboButtonController.inputValue;
    }
}
