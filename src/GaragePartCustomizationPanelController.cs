using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Catalogue part picker for one customization (rim, spoiler, tire, vinyl): one image button per
/// part, drawn from a template. Choosing a part stores its id as the customization's value and
/// reports the customization; the fitted part is not clickable.
/// </summary>
public class GaragePartCustomizationPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Text typeText;
    /// <summary>
    /// Template of a part button: a Button whose own Image shows the part.
    /// </summary>
    [SerializeField]
    private Button partButtonPrefab;
    [SerializeField]
    private Transform partButtonsContainer;

    private List<Button> partButtons = new List<Button>();
    private Action<VehicleCustomization> OnClick;
    private VehicleCustomization vehicleCustomization;
    private List<CatalogPart> parts;
    #endregion

    #region METHODS
    public void Init(Action<VehicleCustomization> OnClick)
    {
        base.Init();

        this.OnClick = OnClick;
    }

    public void Show(VehicleCustomization vehicleCustomization, List<CatalogPart> parts)
    {
        base.Show();

        this.vehicleCustomization = vehicleCustomization;
        this.parts = parts;

        typeText.text = MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("VehicleCustomization." + vehicleCustomization.id).ToUpper();

        ShowPartButtons();
    }

    private void ShowPartButtons()
    {
        for (int i = 0; i < parts.Count; i++)
        {
            if (i == partButtons.Count)
            {
                partButtons.Add(Instantiate(partButtonPrefab.gameObject, partButtonsContainer).GetComponent<Button>());
            }

            CatalogPart part = parts[i];
            Button partButton = partButtons[i];

            partButton.gameObject.SetActive(true);
            partButton.GetComponent<Image>().sprite = ResourcesSystem.Instance.GetPartSpriteByID(part.partID.ToString(), part.id);
            partButton.interactable = part.id != vehicleCustomization.value;
            partButton.onClick.RemoveAllListeners();
            partButton.onClick.AddListener(() => OnPartButtonClick(part));
        }

        for (int i = parts.Count; i < partButtons.Count; i++)
        {
            partButtons[i].gameObject.SetActive(false);
        }
    }

    private void OnPartButtonClick(CatalogPart part)
    {
        vehicleCustomization.value = part.id;
        OnClick(vehicleCustomization);

        ShowPartButtons();
    }
    #endregion
}
