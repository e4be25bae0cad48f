/*
 * Moves a group of notification slots to a target's position, hides every slot, then fills the
 * slots in order with one notification each; there must be no more notifications than slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InGameNotificationsPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private List<InGameNotificationPanelController> panelControllers;

	public void Show(Transform target, List<Notification> notifications)
	{
		base.Show();

		transform.position = target.position;

		panelControllers.ForEach(c =>
		{
			c.Hide();
		});

		for(int i = 0; i < notifications.Count; i++)
		{
            panelControllers[i].Show(notifications[i]);
		}
	}
}
