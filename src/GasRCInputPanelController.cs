/*
 * Drives gas and brake from one joystick's vertical axis, plus turbo and handbrake buttons,
 * writing into the shared InputSystem input data every physics step. Init, Show and Hide are also
 * passed on to the joystick so it follows the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GasRCInputPanelController : BaseMonoBehaviour
{
    [Header("RC")]
    [SerializeField]
    private JoystickController joystickController;

    [SerializeField]
    private ButtonController turboButtonController;
    
    [SerializeField]
    private ButtonController handbrakeButtonController;

    private void FixedUpdate()
    {
        SetInput();
    }

    public override void Init()
    {
        base.Init();

        joystickController.Init();
    }

    public override void Show()
    {
        base.Show();

        joystickController.Show();
    }

    public override void Hide()
    {
        base.Hide();

        joystickController.Hide();
    }

    private void SetInput()
    {
        
        // Positive y becomes gas and negative y becomes brake as a positive amount. For example,
        // yAxis -0.4 gives gas 0 and brake 0.4, so at most one of the two is non-zero.
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.gas = joystickController.yAxis > 0f ? joystickController.yAxis : 0f;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.brake = joystickController.yAxis < 0f ? -joystickController.yAxis : 0f;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.handbrake = handbrakeButtonController.inputValue;
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.turbo = turboButtonController.inputValue;
    }
}
