/*
 * Shows one notification's title and icon, then hides itself after
 * Config.Instance.inGameNotificationSecs through a coroutine. Hide stops that coroutine so an
 * early hide leaves no pending timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InGameNotificationPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private Text titleText;

	[SerializeField]
	private Image icon;

	public void Show(Notification notification)
	{
		base.Show();

		titleText.text = notification.title;
		icon.sprite = ResourcesSystem.Instance.GetNotificationIconByID(notification.iconID.ToString());

		StartCoroutine(ShowRoutine());
	}

	public override void Hide()
	{
		base.Hide();

		StopAllCoroutines();
	}

	IEnumerator ShowRoutine()
	{
		yield return new WaitForSeconds(Config.Instance.inGameNotificationSecs);

		Hide();
	}
}
