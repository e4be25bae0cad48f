/*
 * Loading indicator whose optional no-touch panel, when assigned, is turned on by Show(true) and
 * turned off by Hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoaderController : BaseMonoBehaviour
{
	[SerializeField]
	private GameObject noTouchPanel;

	public void Show(bool noTouch = false)
	{
		base.Show();

		if(noTouchPanel != null)
		{
			noTouchPanel.SetActive(noTouch);
		}
	}

	public override void Hide()
	{
		base.Hide();

		if(noTouchPanel != null)
		{
			noTouchPanel.SetActive(false);
		}
	}
}
