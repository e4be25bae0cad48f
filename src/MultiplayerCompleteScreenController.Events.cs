public partial class MultiplayerCompleteScreenController
{
	#region Events

	public delegate void PlayAgainButtonClickEventHandler();
	
	public delegate void SetupScreenButtonClickEventHandler();

	/// <summary>
	/// Static, so clicks from any instance reach every subscriber; the empty default delegate lets
	/// it be raised unsubscribed without throwing.
	/// </summary>
	public static event PlayAgainButtonClickEventHandler PlayAgainButtonClickEvent = delegate {  };
	
	public static event SetupScreenButtonClickEventHandler SetupButtonClickEvent = delegate {  };

	#endregion
}
