/*
 * Banner that shows a notification's title and content, runs its onAccept callback when tapped or
 * dragged away, and hides itself after showTime seconds. Hide stops the timer and clears the
 * callback, so the timer never fires on a banner that is already hidden.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NotificationsPanelController : BaseMonoBehaviour, IEndDragHandler, IPointerClickHandler
{
	[SerializeField]
	private Text title;

	[SerializeField]
	private Text content;

	[SerializeField]
	private System.Action onAccept;

	[SerializeField]
	private float showTime = 5f;

    public void OnPointerClick(PointerEventData data)
	{
		if(onAccept != null)
		{
			onAccept();
		}

		Hide();
	}

    public void OnEndDrag(PointerEventData data)
	{
		if(onAccept != null)
		{
			onAccept();
		}

		Hide();
	}

	public void Show(Notification notification)
	{
		base.Show();

		title.text = notification.title.ToUpper();
		content.text = notification.content;
		onAccept = notification.onAccept;
		
		// A notification still showing gives up its hide timer to the new one.
		StopAllCoroutines();
		StartCoroutine(HideRoutine());
	}

	public void Show(CatalogBundle prize)
	{
		// Title and description keys come from the prize id, e.g. id abc gives
		// Prize.abc.DisplayName and Prize.abc.Description.
		Show(new Notification(LocalizationSystem.Instance.Localize("Prize." + prize.id + ".DisplayName").ToUpper(), LocalizationSystem.Instance.Localize("Prize." + prize.id + ".Description")));
	}

	public override void Hide()
	{
		base.Hide();

		StopAllCoroutines();

		onAccept = null;
	}

	IEnumerator HideRoutine()
	{
		yield return new WaitForSeconds(showTime);

		Hide();
	}
}
