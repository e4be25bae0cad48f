/*
 * Lets the player pick an input mode and a gas input mode through two toggle groups, writing each
 * choice straight into Config.Instance.settingsData. Show loads both groups from the stored
 * values. Hide runs the callback stored by Init(Action).
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ControllerSelectionPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private ToggleGroupController inputToggleGroupController;

	[SerializeField]
	private ToggleGroupController gasInputToggleGroupController;

	[SerializeField]
	private Button returnButton;
	
	private Action OnHide;

	public override void Init()
	{
		base.Init();

        inputToggleGroupController.Init(index =>
        {
            OnInputToggleGroupController(index);
        });

        gasInputToggleGroupController.Init(index =>
        {
            OnGasInputToggleGroupController(index);
        });

        returnButton.onClick.AddListener(Hide);
    }

	/// <summary>
	/// This overload only stores the callback that Hide runs, so the parameterless Init must still
	/// be called to wire the toggles and return button.
	/// </summary>
	public void Init(Action OnHide)
	{
		this.OnHide = OnHide;
	}
	
	public override void Show()
	{
		base.Show();

		inputToggleGroupController.Show((int)Config.Instance.settingsData.inputMode);
		gasInputToggleGroupController.Show((int)Config.Instance.settingsData.gasInputMode);
	}
	
	public override void Hide()
	{
		base.Hide();

		if(OnHide != null)
		{
			OnHide();
		}	
	}

	public void OnInputToggleGroupController(int index)
	{
		// The toggle index is cast straight to the enum, so toggle order must match the enum
		// values: index 0 becomes the member whose value is 0.
		Config.Instance.settingsData.inputMode = (InputMode)index;
	}

	public void OnGasInputToggleGroupController(int index)
	{
		Debug.LogWarning((GasInputMode)index);
		Config.Instance.settingsData.gasInputMode = (GasInputMode)index;
	}
}
