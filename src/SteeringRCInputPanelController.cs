/*
 * Steers from an on-screen wheel. Each physics step copies the wheel's value into the shared input
 * data, and Init, Show and Hide are passed on to the wheel so it follows the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteeringRCInputPanelController : BaseMonoBehaviour
{
    [Header("RC")]
    [SerializeField]
    private SteeringWheelController steeringWheelController;

    private void FixedUpdate()
    {
        SetInput();
    }

    public override void Init()
    {
        base.Init();

        steeringWheelController.Init();
    }

    public override void Show()
    {
        base.Show();

        steeringWheelController.Show();
    }

    public override void Hide()
    {
        base.Hide();

        steeringWheelController.Hide();
    }

    private void SetInput()
    {
        MonoBehaviourSingleton<InputSystem>.Instance.inputData.steer = steeringWheelController.value;
    }
}
