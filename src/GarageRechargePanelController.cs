using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One battery stat bundle in the recharges list: icon, name, the share of the battery it adds
/// and its price. Its select button raises SelectButtonClickEvent with the bundle's id.
/// </summary>
public class GarageRechargePanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Image iconImage;
    [SerializeField]
    private Text displayNameText;
    [SerializeField]
    private Text percentageText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private Button selectButton;

    public delegate void SelectButtonClickEventHandler(StatBundleID statBundleID);
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };

    private CatalogStatBundle statBundle;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        selectButton.onClick.AddListener(() => SelectButtonClickEvent(statBundle.ID));
    }

    public void Show(CatalogStatBundle statBundle)
    {
        base.Show();

        this.statBundle = statBundle;

        iconImage.sprite = ResourcesSystem.Instance.GetStatBundleIconByID(statBundle.id);
        displayNameText.text = statBundle.displayName;
        // The bundled stat's value is the percentage of the kit's battery it adds.
        percentageText.text = "+" + statBundle.bundledStat.value + "%";
        priceText.text = statBundle.price.value.ToString();
    }
    #endregion
}
