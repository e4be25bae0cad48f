/*
 * Store screen that lists coin bundles, IAP items and XP bundles from a Catalog in reusable item
 * panels. Show hides every panel, builds the ordered item list, and hands each item to the first
 * inactive panel. When no panel is free, it clones the first serialized panel, so the pool grows
 * but is never trimmed. Return and restore-purchases clicks are raised as static events for other
 * code to handle.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPsPanelController : DataBindingMonoBehaviour
{
	[SerializeField]
	private Button returnButton;

	[SerializeField]
	private List<IAPsItemPanelController> itemPanelControllers;

	[SerializeField]
	private GameObject restorePurchasesPanel;

	[SerializeField]
	private Button restorePurchasesButton;

	public delegate void ReturnButtonClickEventHandler();

	public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = () => { };

	public delegate void RestorePurchasesButtonClickEventHandler();

	public static event RestorePurchasesButtonClickEventHandler RestorePurchasesButtonClickEvent = () => { };

	/// <summary>
	/// Recomputed from each panel's IsActive on every read; nothing is cached between calls.
	/// </summary>
	private List<IAPsItemPanelController> InactiveIAPsItemPanelController
	{
		get
		{
			return itemPanelControllers
				.Where(controller => !controller.IsActive)
				.ToList();
		}
	}

	public override void Init()
	{
		base.Init();

		itemPanelControllers.ForEach(controller =>
		{
			controller.Init();
		});

		returnButton.onClick.AddListener(() =>
		{
			Hide();
			ReturnButtonClickEvent();
		});

		restorePurchasesButton.onClick.AddListener(() =>
		{
			RestorePurchasesButtonClickEvent();
		});
	}

	public void Show(Player player, Catalog catalog)
	{
		// Calls base.Show only when inactive, so a refresh while the store is open just rebuilds
		// the item list.
		if(!gameObject.activeInHierarchy)
		{
			base.Show();
		}

		HideAll();
		
		ShowItems(player, catalog);
		ShowRestorePurchasesButton();
	}

	public override void Hide()
	{
		base.Hide();

		HideAll();
	}

	public void HideAll()
	{
		itemPanelControllers.ForEach(controller =>
		{
			controller.Hide();
		});	
	}

	private void ShowItems(Player player, Catalog catalog)
	{
		List<CatalogItem> items = new List<CatalogItem>();

		// Coin bundles are picked by the code of their first bundled currency and keep catalog
		// order, ahead of IAP items sorted by bundled amount.
		var coinBundles = catalog.currencyBundles.Where(bundle => bundle.bundledCurrencies.First().code == CurrencyCode.CO).Cast<CatalogItem>();
		items.AddRange(coinBundles);

		var iapItems = catalog.iapItems.OrderBy(item => item.BundledCurrency.value).Cast<CatalogItem>();
		items.AddRange(iapItems);

		// XP bundles appear only when they offer more than the player's current XP, e.g. with 300
		// XP a 300 bundle is skipped and a 500 bundle shown, sorted by amount.
		var xpBundles = catalog.currencyBundles.Where(i => i.BundledCurrency.code == CurrencyCode.XP && i.BundledCurrency.value > player.currencies.xp.value).OrderBy(item => item.BundledCurrency.value).Cast<CatalogItem>();
		items.AddRange(xpBundles);

		ShowPanels(items.ToList());				
	}

	private void ShowPanels(List<CatalogItem> items)
	{
		for(int i = 0; i < items.Count; i++)
		{
			IAPsItemPanelController itemPanelController;

			if(InactiveIAPsItemPanelController.Count == 0)
			{
				itemPanelController = InstantiateIAPItemPanel();
			}
			else
			{
				itemPanelController = InactiveIAPsItemPanelController.FirstOrDefault();
			}

			itemPanelController.Show(items[i]);
		}
	}

	private IAPsItemPanelController InstantiateIAPItemPanel()
	{
		// Clones the first panel under the same parent, so the serialized list must hold at least
		// one panel.
		GameObject prefab = itemPanelControllers.FirstOrDefault().gameObject;
		IAPsItemPanelController itemPanelController = GameObject.Instantiate(prefab, prefab.transform.parent).GetComponent<IAPsItemPanelController>();
		itemPanelController.Init();
		itemPanelControllers.Add(itemPanelController);
		
		return itemPanelController;
	}

	private void ShowRestorePurchasesButton()
	{
		restorePurchasesPanel.transform.SetAsLastSibling();
		restorePurchasesPanel.gameObject.SetActive(false);
	}
}
