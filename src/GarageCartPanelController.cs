using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the cart's total price, kept current while changes are previewed, and raises
/// ApplyButtonClickEvent to buy them.
/// </summary>
public class GarageCartPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Text totalPriceText;
    [SerializeField]
    private Button applyButton;

    public delegate void ApplyButtonClickEventHandler();
    public static event ApplyButtonClickEventHandler ApplyButtonClickEvent = delegate { };

    private GarageCart cart;
    #endregion

    #region METHODS
    /// <summary>
    /// Choices change the cart without redrawing this panel, so the price is read every frame.
    /// </summary>
    void Update()
    {
        if (cart == null)
            return;

        ShowTotalPrice();
    }

    public override void Init()
    {
        base.Init();

        applyButton.onClick.AddListener(() => ApplyButtonClickEvent());
    }

    public void Show(GarageCart cart)
    {
        base.Show();

        this.cart = cart;

        ShowTotalPrice();
    }

    private void ShowTotalPrice()
    {
        totalPriceText.text = cart.TotalPrice.ToString();
    }
    #endregion
}
