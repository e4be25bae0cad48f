using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the car's customizable parts, one icon button per PartID drawn from a template. A part
/// button opens that part's panel through the garage screen; clear all drops every unapplied
/// change.
/// </summary>
public class GarageCustomizationsPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    /// <summary>
    /// Template of a part button: a Button whose own Image shows the part icon.
    /// </summary>
    [SerializeField]
    private Button partButtonPrefab;
    [SerializeField]
    private Transform partButtonsContainer;
    [SerializeField]
    private Button clearAllButton;
    [SerializeField]
    private Button returnButton;

    public delegate void ClearAllButtonClickEventHandler();
    public static event ClearAllButtonClickEventHandler ClearAllButtonClickEvent = delegate { };

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    private List<Button> partButtons = new List<Button>();
    private Action<PartID> OnPartButtonClick;
    #endregion

    #region METHODS
    public void Init(Action<PartID> OnPartButtonClick)
    {
        base.Init();

        this.OnPartButtonClick = OnPartButtonClick;

        clearAllButton.onClick.AddListener(() => ClearAllButtonClickEvent());
        returnButton.onClick.AddListener(() => ReturnButtonClickEvent());
    }

    public void Show(VehicleCustomizations vehicleCustomizations)
    {
        base.Show();

        List<PartID> partIDs = vehicleCustomizations.customizations
            .Select(customization => customization.PartID)
            .Distinct()
            .OrderBy(partID => partID)
            .ToList();

        for (int i = 0; i < partIDs.Count; i++)
        {
            if (i == partButtons.Count)
            {
                partButtons.Add(Instantiate(partButtonPrefab.gameObject, partButtonsContainer).GetComponent<Button>());
            }

            PartID partID = partIDs[i];
            Button partButton = partButtons[i];

            partButton.gameObject.SetActive(true);
            partButton.GetComponent<Image>().sprite = ResourcesSystem.Instance.GetPartIconByID(partID.ToString());
            partButton.onClick.RemoveAllListeners();
            partButton.onClick.AddListener(() => OnPartButtonClick(partID));
        }

        for (int i = partIDs.Count; i < partButtons.Count; i++)
        {
            partButtons[i].gameObject.SetActive(false);
        }
    }
    #endregion
}
