public partial class MultiplayerLobbyScreenController
{
	#region Events

	public delegate void ReturnButtonClickEventHandler();

	/// <summary>
	/// The empty default delegate lets it be raised with no subscribers without throwing.
	/// </summary>
	public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate {  };

	#endregion
}
