/*
 * Owns the four on-screen input panels, two for steering and two for gas, and shows one of each
 * according to the player's settings. Showing and hiding both reset the shared InputSystem, so
 * values written by an earlier panel don't carry over.
 */
using UnityEngine;
using DG.Tweening;

public class InputPanelsController : BaseMonoBehaviour
{
    [Header("Input Panels")]
    [SerializeField]
    private SteeringJoystickInputPanelController steeringJoystickPanelController;

    [SerializeField]
    private SteeringRCInputPanelController steeringRCPanelController;

    [SerializeField]
    private GasJoystickInputPanelController gasJoystickPanelController;

    [SerializeField]
    private GasRCInputPanelController gasRCPanelController;

    public override void Init()
    {
        base.Init();

        steeringJoystickPanelController.Init();
        steeringRCPanelController.Init();
        gasJoystickPanelController.Init();
        gasRCPanelController.Init();
    }

    public void Show(Level level, SettingsData settingsData)
    {
        // Returns early when already active, so a second call neither resets input nor switches
        // panels; new settings take effect only after Hide.
        if(transform.gameObject.activeInHierarchy)
        {
            return;
        }

        Show();
        
        MonoBehaviourSingleton<InputSystem>.Instance.Reset();
        // All four panels are hidden first, because each active panel writes into the shared input
        // data every physics step.
        HideInputPanels();

        ShowInputPanel(settingsData.inputMode);
        ShowGasInputPanel(settingsData.gasInputMode);
    }
    
    public void ShowInputPanel(InputMode inputMode)
    {
        // Any mode value other than the two listed shows no steering panel.
        switch (inputMode)
        {
            case InputMode.Joystick:
                steeringJoystickPanelController.Show();
            break;
            case InputMode.RC:
                steeringRCPanelController.Show();
            break;
        }
    }

    public void ShowGasInputPanel(GasInputMode gasInputMode)
    {
        // Any mode value other than the two listed shows no gas panel.
        switch (gasInputMode)
        {
            case GasInputMode.Joystick:
                gasJoystickPanelController.Show();
            break;
            case GasInputMode.RC:
                gasRCPanelController.Show();
            break;
        }
    }

    public override void Hide()
    {
        base.Hide();

        HideInputPanels();
        // Reset runs after hiding, so the data is left cleared with no panel still active to write
        // into it.
        MonoBehaviourSingleton<InputSystem>.Instance.Reset();
    }

    private void HideInputPanels()
    {
        steeringJoystickPanelController.Hide();
        steeringRCPanelController.Hide();
        gasJoystickPanelController.Hide();
        gasRCPanelController.Hide();
    }
}
