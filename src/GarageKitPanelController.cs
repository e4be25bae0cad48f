using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One vehicle kit in the upgrades list: name, description and price. Its select button raises
/// SelectButtonClickEvent with the kit's id; the kit in the cart is marked and not clickable.
/// </summary>
public class GarageKitPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Text displayNameText;
    [SerializeField]
    private Text descriptionText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private GameObject selectedPanel;
    [SerializeField]
    private Button selectButton;

    public delegate void SelectButtonClickEventHandler(VehicleKitID vehicleKitID);
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };

    private VehicleKitID vehicleKitID;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        selectButton.onClick.AddListener(() => SelectButtonClickEvent(vehicleKitID));
    }

    public void Show(VehicleKitID vehicleKitID, CatalogItem catalogKit, bool isSelected)
    {
        base.Show();

        this.vehicleKitID = vehicleKitID;

        displayNameText.text = catalogKit.displayName;
        descriptionText.text = catalogKit.description;
        priceText.text = catalogKit.price.value.ToString();
        selectedPanel.SetActive(isSelected);
        selectButton.interactable = !isSelected;
    }
    #endregion
}
