/*
 * Init makes the return button raise the static ReturnButtonClickEvent, which listeners handle
 * without referencing this screen.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MultiplayerLobbyScreenController : BaseMonoBehaviour
{
	#region Fields

	[SerializeField] private Button returnButton;

	#endregion	
	
	#region Methods

	public override void Init()
	{
		base.Init();

		returnButton.onClick.AddListener(() =>
		{
			ReturnButtonClickEvent();
		});
	}

	#endregion
}
