public partial class PauseScreenController
{
	#region Events

	/// <summary>
	/// All six handlers take no arguments, so listeners learn only which button was pressed, not on
	/// which instance.
	/// </summary>
	public delegate void ContinueButtonClickEventHandler();

	public delegate void RestartButtonClickEventHandler();

	public delegate void SettingsButtonClickEventHandler();

	public delegate void ControllerButtonClickEventHandler();

	public delegate void ExitButtonClickEventHandler();

	public delegate void LevelSetupButtonClickEventHandler();

	/// <summary>
	/// Each of these six static events starts with an empty delegate, so the button handlers in
	/// Init can raise them even when nothing has subscribed.
	/// </summary>
	public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate {  };

	public static event RestartButtonClickEventHandler RestartButtonClickEvent = delegate {  };
	
	public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate {  };
	
	public static event ControllerButtonClickEventHandler ControllerButtonClickEvent = delegate {  };
	
	public static event ExitButtonClickEventHandler ExitButtonClickEvent = delegate {  };
	
	public static event LevelSetupButtonClickEventHandler LevelSetupButtonClickEvent = delegate {  };

	#endregion
}
