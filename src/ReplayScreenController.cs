/*
 * Init routes the exit button to the static ExitButtonClickEvent; Show and Hide only defer to the
 * base class.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ReplayScreenController : BaseMonoBehaviour
{
	#region Fields

	[SerializeField] private Button exitButton;

	#endregion
	
	#region Methods

	public override void Init()
	{
		base.Init();

		exitButton.onClick.AddListener(() =>
		{
			ExitButtonClickEvent();
		});
	}
	
	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	#endregion
}
