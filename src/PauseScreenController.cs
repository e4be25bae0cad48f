/*
 * Screen whose Init attaches one listener per button, each raising the matching static event
 * declared in the partial class. The buttons do nothing until Init has run, and because the events
 * are static, every subscriber hears clicks from any instance of this screen.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PauseScreenController : BaseMonoBehaviour
{
	#region Fields
	
	[Header("PauseScreenController")]
	[SerializeField] private Button continueButton;
	[SerializeField] private Button restartButton;
	[SerializeField] private Button settingsButton;
	[SerializeField] private Button controllerButton;
	[SerializeField] private Button levelSetupButton;
	[SerializeField] private Button exitButton;

	#endregion
	
	#region Methods

	public override void Init()
	{
		base.Init();

		continueButton.onClick.AddListener(() =>
		{
			ContinueButtonClickEvent();
		});
		restartButton.onClick.AddListener(() =>
		{
			RestartButtonClickEvent();
		});
		settingsButton.onClick.AddListener(() =>
		{
			SettingsButtonClickEvent();
		});
		controllerButton.onClick.AddListener(() =>
		{
			ControllerButtonClickEvent();
		});
		exitButton.onClick.AddListener(() =>
		{
			ExitButtonClickEvent();
		});
		levelSetupButton.onClick.AddListener(() =>
		{
			LevelSetupButtonClickEvent();
		});
	}

	#endregion
}
