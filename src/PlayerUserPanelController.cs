/*
 * Shows the player's summary: display name, licence, total play time, avatar, and a prompt to link
 * a Facebook account. `Show` writes each value once now and also registers data bindings whose
 * callbacks write the same values again. The display name text and the avatar are optional and are
 * skipped when not assigned. The link button raises a static event and then hides the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class PlayerUserPanelController : DataBindingMonoBehaviour
{
    #region PROPERTIES
    [Header("Not required")]
    [SerializeField]
    Text displayNameText;
    [SerializeField]
    UserAvatarImageController userAvatarImageController;
    [Header("Required")]
    [SerializeField]
    Text licenseText;
    [SerializeField]
    Text totalTimeText;
    [SerializeField]
    GameObject linkFacebookAccountPanel;
    [SerializeField]
    Button linkFacebookAccountButton;
    #endregion

    #region EVENT HANDLERS

    public delegate void LinkFacebookAccountButtonClickEventHandler();
    /// <summary>
    /// The empty delegate lets the event be raised with no subscribers.
    /// </summary>
    public static event LinkFacebookAccountButtonClickEventHandler LinkFacebookAccountButtonClickEvent = delegate { };

    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        // The event is raised before `Hide`, so subscribers run while the panel is still active.
        linkFacebookAccountButton.onClick.AddListener(() => 
        { 
            LinkFacebookAccountButtonClickEvent();
            Hide();
        });
    }

    public void Show(Player player)
    {
        //Disable-enabled to relanch coroutines
        if (!gameObject.activeInHierarchy)
            base.Show();

        // Display name 
        ShowDisplayName(player);
        // Bind experience
        BindField(player.currencies.xp, "value", () => ShowLicense(player));
        // Show current level
        ShowLicense(player);
        // Bind total time
        BindProperty(player.statistics, nameof(player.statistics.TotalTimeValue), () => totalTimeText.text = player.statistics.TotalTimeDisplayValue.ToUpper());
        // Bind user type
        BindProperty(player.user, nameof(player.user.Type), () => ShowFacebookAccountPanel(player));

        // Called directly so the panel is correct right away, not only after the user type binding
        // fires.
        ShowFacebookAccountPanel(player);

        if (userAvatarImageController != null)
            userAvatarImageController.Show(player.user);
    }

    private void ShowDisplayName(Player player)
    {
        if(displayNameText != null)
            displayNameText.text = player.user.DisplayName.ToUpper();
    }

    void ShowLicense(Player player)
    {
        if (licenseText == null)
            return;

        licenseText.text = DataSystem.Instance.GetLicenseDataByID(player.LicenseID).displayName.ToUpper();
    }

    /// <summary>
    /// The prompt appears only for a user who is not a Facebook user and has finished the initial
    /// tutorial. Either condition alone keeps it hidden.
    /// </summary>
    void ShowFacebookAccountPanel(Player player)
    {
        linkFacebookAccountPanel.SetActive(player.user.Type != UserType.Facebook && player.data.achievementsStateData.IsInitialTutorialComplete);
    }
    #endregion
}
