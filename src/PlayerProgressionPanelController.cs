/*
 * Shows a strip of license panels, colouring even indexes with panelColors[1] and odd indexes with
 * panelColors[0]. The panel whose index equals the license's enum value is highlighted with
 * panelColors[2], so panelColors needs at least three entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerProgressionPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private Image[] panelsImages;

	[SerializeField]
	private Color[] panelColors;

	public void Show(LicenseID licenseID)
	{
		base.Show();

		ShowPanels(licenseID);
	}

	private void ShowPanels(LicenseID licenseID)
	{
		for(int i = 0; i < panelsImages.Length; i++)
		{
			panelsImages[i].gameObject.SetActive(true);
			panelsImages[i].color = i%2 == 0 ? panelColors[1] : panelColors[0];

			if((int)licenseID == i)
			{
				panelsImages[i].color = panelColors[2];
			}
		}
	}
}
