using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the catalogue's stat bundles (a GarageRechargePanelController each, drawn from a
/// template) that recharge the car's battery.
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

        for (int i = 0; i < catalog.statBundles.Count; i++)
        {
            if (i == rechargePanelControllers.Count)
            {
                GarageRechargePanelController controller = Instantiate(rechargePanelPrefab.gameObject, rechargePanelsContainer).GetComponent<GarageRechargePanelController>();
                controller.Init();
                rechargePanelControllers.Add(controller);
            }

            rechargePanelControllers[i].Show(catalog.statBundles[i]);
        }

        for (int i = catalog.statBundles.Count; i < rechargePanelControllers.Count; i++)
        {
            rechargePanelControllers[i].Hide();
        }
    }
    #endregion
}
