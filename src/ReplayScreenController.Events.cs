public partial class ReplayScreenController
{
	#region Events

	public delegate void ExitButtonClickEventHandler();

	/// <summary>
	/// Empty default delegate lets the exit click fire with no subscribers.
	/// </summary>
	public static event ExitButtonClickEventHandler ExitButtonClickEvent = delegate {  };

	#endregion
}
