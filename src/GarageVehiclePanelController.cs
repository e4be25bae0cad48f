using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the player's cars in the garage's vehicle selection list. Its select button raises
/// SelectButtonClickEvent with the car's VehicleID; the selected car is marked and not clickable.
/// </summary>
public class GarageVehiclePanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Image thumbImage;
    [SerializeField]
    private Text displayNameText;
    [SerializeField]
    private GameObject selectedPanel;
    [SerializeField]
    private Button selectButton;

    public delegate void SelectButtonClickEventHandler(VehicleID vehicleID);
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };

    private CatalogVehicle catalogVehicle;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        selectButton.onClick.AddListener(() => SelectButtonClickEvent(catalogVehicle.ID));
    }

    public void Show(CatalogVehicle catalogVehicle, bool isSelected)
    {
        base.Show();

        this.catalogVehicle = catalogVehicle;

        thumbImage.sprite = ResourcesSystem.Instance.GetVehicleThumbByID(catalogVehicle.id);
        displayNameText.text = catalogVehicle.displayName;
        selectedPanel.SetActive(isSelected);
        selectButton.interactable = !isSelected;
    }
    #endregion
}
