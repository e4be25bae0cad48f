/*
 * Each physics step sets steer to the right button value minus the left one, so left alone gives a
 * negative value and equal presses on both cancel to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteeringJoystickInputPanelController : BaseMonoBehaviour
{
    [Header("Joystick")]
    [SerializeField]
    private ButtonController leftButtonController;

    [SerializeField]
    private ButtonController rightButtonController;

    private void FixedUpdate()
    {
        SetInput();
    }

    private void SetInput()
    {
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.steer = -leftButtonController.inputValue + rightButtonController.inputValue;
    }
}
