using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One track of the level setup screen: name, icon, laps and licence, a select button, an unlock
/// button while the player lacks the track's licence, and on the selected track one button per
/// mode of the stage.
/// </summary>
public class TrackPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Text displayNameText;
    [SerializeField]
    private Image trackImage;
    [SerializeField]
    private Text lapsText;
    [SerializeField]
    private Image licenseImage;
    [SerializeField]
    private Button selectButton;
    [SerializeField]
    private Button unlockButton;
    [SerializeField]
    private GameObject modesPanel;
    /// <summary>
    /// Template of a mode button: a Button with a Text child for the mode name.
    /// </summary>
    [SerializeField]
    private Button modeButtonPrefab;
    [SerializeField]
    private Transform modeButtonsContainer;

    public delegate void SelectButtonClickEventHandler(TrackID trackID);
    public static event SelectButtonClickEventHandler SelectButtonClickEvent = delegate { };

    public delegate void ModeButtonClickEventHandler(ModeID modeID);
    public static event ModeButtonClickEventHandler ModeButtonClickEvent = delegate { };

    public delegate void UnlockButtonClickEventHandler();
    public static event UnlockButtonClickEventHandler UnlockButtonClickEvent = delegate { };

    private List<Button> modeButtons = new List<Button>();
    private TrackData trackData;
    private List<ModeID> modes;
    private Level level;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        selectButton.onClick.AddListener(() => SelectButtonClickEvent(trackData.id));
        unlockButton.onClick.AddListener(() => UnlockButtonClickEvent());
    }

    public void Show(TrackData trackData, List<ModeID> modes, Level level, bool isLocked)
    {
        base.Show();

        this.trackData = trackData;
        this.modes = modes;
        this.level = level;

        displayNameText.text = trackData.displayName;
        trackImage.sprite = ResourcesSystem.Instance.GetTrackIconByID(trackData.id.ToString());
        lapsText.text = trackData.laps.ToString();
        licenseImage.sprite = ResourcesSystem.Instance.GetLicenseSpriteByID(trackData.licenseID.ToString());

        bool isSelected = level.trackID == trackData.id;
        selectButton.interactable = !isSelected;
        unlockButton.gameObject.SetActive(isLocked);

        // Modes are chosen on the selected track only.
        modesPanel.SetActive(isSelected);
        if (isSelected)
        {
            ShowModeButtons();
        }
    }

    private void ShowModeButtons()
    {
        for (int i = 0; i < modes.Count; i++)
        {
            if (i == modeButtons.Count)
            {
                modeButtons.Add(Instantiate(modeButtonPrefab.gameObject, modeButtonsContainer).GetComponent<Button>());
            }

            ModeID modeID = modes[i];
            Button modeButton = modeButtons[i];

            modeButton.gameObject.SetActive(true);
            modeButton.GetComponentInChildren<Text>().text = DataSystem.Instance.GetModeDataByID(modeID).displayName;
            // The current mode is shown as not clickable.
            modeButton.interactable = modeID != level.modeID;
            modeButton.onClick.RemoveAllListeners();
            modeButton.onClick.AddListener(() => OnModeButtonClick(modeID));
        }

        for (int i = modes.Count; i < modeButtons.Count; i++)
        {
            modeButtons[i].gameObject.SetActive(false);
        }
    }

    private void OnModeButtonClick(ModeID modeID)
    {
        ModeButtonClickEvent(modeID);

        // The listener has set the level's mode by now, so the buttons show the new choice.
        ShowModeButtons();
    }
    #endregion
}
