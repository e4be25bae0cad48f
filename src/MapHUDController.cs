/*
 * Map-mode HUD that shows the minimap and three counters comparing collected boxes with the
 * totals, for premium, gold and standard boxes. The counters are bound to property changes on the
 * collectables state. They are also drawn once on Show, so they are correct before the first
 * change.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapHUDController : DataBindingMonoBehaviour
{
    const string Separator = " / ";

    [Header("Panels")]
    [SerializeField]
    private MinimapPanelController minimapPanelController;

    [Header("Graphics")]
    [SerializeField]
    private Text premiumBoxesText;

    [SerializeField]
    private Text goldBoxesText;

    [SerializeField]
    private Text standardBoxesText;

    private CollectablesStateData collectablesStateData;
    private CollectableBoxesData collectableBoxesData;

    /// <summary>
    /// Activates only when inactive, so repeated calls don't re-run the base Show.
    /// </summary>
    public override void Show()
    {
        if(!gameObject.activeInHierarchy)
        {
            base.Show();
        }
    }

    public void Show(CollectablesStateData collectablesStateData, CollectableBoxesData collectableBoxesData, VehicleControllerData vehicleControllerData)
    {
        minimapPanelController.Show(vehicleControllerData);

        // Each binding redraws one counter when its amount property changes; the totals come from
        // the CollectableBoxesData passed in.
        BindProperty(collectablesStateData, "PremiumBoxesAmount", () => ShowText(CollectableBoxType.Premium, collectablesStateData.PremiumBoxesAmount, collectableBoxesData));
        BindProperty(collectablesStateData, "GoldBoxesAmount", () => ShowText(CollectableBoxType.Gold, collectablesStateData.GoldBoxesAmount, collectableBoxesData));
        BindProperty(collectablesStateData, "StandardBoxesAmount", () => ShowText(CollectableBoxType.Standard, collectablesStateData.StandardBoxesAmount, collectableBoxesData));

        Show();

        ShowText(CollectableBoxType.Premium, collectablesStateData.PremiumBoxesAmount, collectableBoxesData);
        ShowText(CollectableBoxType.Gold, collectablesStateData.GoldBoxesAmount, collectableBoxesData);
        ShowText(CollectableBoxType.Standard, collectablesStateData.StandardBoxesAmount, collectableBoxesData);
    }

    /// <summary>
    /// Writes "collected / total"; for example, amount 2 with 5 premium boxes gives "2 / 5".
    /// </summary>
    private void ShowText(CollectableBoxType type, int amount, CollectableBoxesData collectableBoxesData)
    {
        // Any type other than the three listed changes no text.
        switch (type)
        {
            case CollectableBoxType.Premium:
                premiumBoxesText.text = amount + Separator + collectableBoxesData.premiumBoxesAmount;
                break;
            case CollectableBoxType.Gold:
                goldBoxesText.text = amount + Separator +  collectableBoxesData.goldBoxesAmount;
                break;
            case CollectableBoxType.Standard:
                standardBoxesText.text = amount + Separator + collectableBoxesData.standardBoxesAmount;
                break;
        }
    }
}
