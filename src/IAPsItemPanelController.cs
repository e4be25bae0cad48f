/*
 * Displays one catalog item in the store: its localized name, its thumbnail, and a price whose
 * icon and text depend on the item class. Clicking either the image or the purchase button raises
 * the static PurchaseButtonClickEvent with the item last passed to Show. Init must therefore run
 * once before any click, and listeners of the event hear every instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IAPsItemPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private Image rewardImage;

	[SerializeField]
	private Button imageButton;

	[SerializeField]
	private Text rewardText;

	[SerializeField]
	private Image currencyIcon;

	[SerializeField]
	private Text priceText;

	[SerializeField]
	private Button purchaseButton;

	private CatalogItem catalogItem;

	public delegate void PurchaseButtonClickEventHandler(CatalogItem catalogItem);

	/// <summary>
	/// Starts with an empty handler, so raising it needs no null check even with no subscribers.
	/// </summary>
	public static event PurchaseButtonClickEventHandler PurchaseButtonClickEvent = (catalogItem) => { };

	public override void Init()
	{
		base.Init();

		imageButton.onClick.AddListener(() =>
		{
			PurchaseButtonClickEvent(catalogItem);
		});

		purchaseButton.onClick.AddListener(() =>
		{
			PurchaseButtonClickEvent(catalogItem);
		});
	}

	public void Show(CatalogItem catalogItem)
	{
		base.Show();

		this.catalogItem = catalogItem;

		// The localization key is built from the item id, e.g. id abc gives IAP.abc.DisplayName,
		// upper-cased for display.
		rewardText.text = LocalizationSystem.Instance.Localize("IAP." + catalogItem.id + ".DisplayName").ToUpper();
		
		ShowPricePanel(catalogItem);

		rewardImage.sprite = ResourcesSystem.Instance.GetIAPItemThumbByID(catalogItem.id);
		rewardImage.SetNativeSize();
	}

	/// <summary>
	/// Item classes other than IAPItem and CurrencyBundle leave the icon and price text from
	/// whatever item this panel showed before.
	/// </summary>
	private void ShowPricePanel(CatalogItem catalogItem)
	{
		switch(catalogItem.itemClass)
		{
			case ItemClass.IAPItem:
				currencyIcon.sprite = ResourcesSystem.Instance.GetCurrencyIconByCurrencyCode(CurrencyCode.RM);
				priceText.text = (catalogItem as CatalogIAPItem).localizedPriceString;

				break;
			case ItemClass.CurrencyBundle:
				currencyIcon.sprite = ResourcesSystem.Instance.GetCurrencyIconByCurrencyCode(CurrencyCode.WR);
				Currency currency = (catalogItem as CatalogBundle).price;
				// Price is value, space, code, e.g. a value of 500 with code WR shows as 500 WR.
				priceText.text = currency.value + " " + currency.code;

				break;
		}

		currencyIcon.SetNativeSize();
	}
}
