using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the catalogue's stat bundles (a GarageRechargePanelController each, drawn from a
/// template) that recharge the car's battery: those sold for coins and the full recharge paid with
/// a rewarded video. Another free bundle is the map stations' reward, which costs a video there.
/// </summary>
public class GarageRechargesPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private GarageRechargePanelController rechargePanelPrefab;
    [SerializeField]
    private Transform rechargePanelsContainer;
    [SerializeField]
    private Button returnButton;

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    private List<GarageRechargePanelController> rechargePanelControllers = new List<GarageRechargePanelController>();
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        returnButton.onClick.AddListener(() => ReturnButtonClickEvent());
    }

    public void Show(Catalog catalog)
    {
        base.Show();

        List<CatalogStatBundle> statBundles = catalog.statBundles
            .Where(statBundle => statBundle.ID == StatBundleID.BatteryRecharge || statBundle.price.value > 0)
            .ToList();

        for (int i = 0; i < statBundles.Count; i++)
        {
            if (i == rechargePanelControllers.Count)
            {
                GarageRechargePanelController controller = Instantiate(rechargePanelPrefab.gameObject, rechargePanelsContainer).GetComponent<GarageRechargePanelController>();
                controller.Init();
                rechargePanelControllers.Add(controller);
            }

            rechargePanelControllers[i].Show(statBundles[i]);
        }

        for (int i = statBundles.Count; i < rechargePanelControllers.Count; i++)
        {
            rechargePanelControllers[i].Hide();
        }
    }
    #endregion
}
