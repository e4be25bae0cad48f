using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One car of the RC shop: thumbnail, name, price, licence and its state (owned, can unlock,
/// locked). The vehicle button reports the car to the screen; the buy button, offered while the
/// car is not owned, raises BuyButtonClickEvent with the car's state.
/// </summary>
public class RCShopVehiclePanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Button vehicleButton;
    [SerializeField]
    private Image thumbImage;
    [SerializeField]
    private Text displayNameText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private Image licenseImage;
    [SerializeField]
    private GameObject ownedPanel;
    [SerializeField]
    private GameObject lockedPanel;
    [SerializeField]
    private Button buyButton;

    public delegate void BuyButtonClickEventHandler(CatalogItemState catalogItemState, CatalogVehicle catalogVehicle);
    public static event BuyButtonClickEventHandler BuyButtonClickEvent = delegate { };

    private CatalogVehicle catalogVehicle;
    private CatalogItemState catalogItemState;
    #endregion

    #region METHODS
    public void Init(Action<CatalogVehicle> OnVehicleButtonClick)
    {
        base.Init();

        vehicleButton.onClick.AddListener(() => OnVehicleButtonClick(catalogVehicle));
        buyButton.onClick.AddListener(() => BuyButtonClickEvent(catalogItemState, catalogVehicle));
    }

    public void Show(CatalogVehicle catalogVehicle, CatalogItemState catalogItemState)
    {
        base.Show();

        this.catalogVehicle = catalogVehicle;
        this.catalogItemState = catalogItemState;

        thumbImage.sprite = ResourcesSystem.Instance.GetVehicleThumbByID(catalogVehicle.id);
        displayNameText.text = catalogVehicle.displayName;
        priceText.text = catalogVehicle.price.value.ToString();
        licenseImage.sprite = ResourcesSystem.Instance.GetLicenseSpriteByID(catalogVehicle.licenseID.ToString());

        ownedPanel.SetActive(catalogItemState == CatalogItemState.Owned);
        lockedPanel.SetActive(catalogItemState == CatalogItemState.Locked);
        buyButton.gameObject.SetActive(catalogItemState != CatalogItemState.Owned);
    }
    #endregion
}
