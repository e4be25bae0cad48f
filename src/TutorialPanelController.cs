/*
 * Shows tutorial dialogue one entry at a time from a `TutorialScene`. `Show` uses the scene's
 * `currentEntryIndex` to pick the speaker's thumbnail, the text box and an optional animated icon.
 * Localized text is used when it exists, and the entry's own text otherwise. The continue button
 * moves the scene's index forward before raising its static event, so a listener that calls `Show`
 * again displays the next entry. `Init` ends by hiding everything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    List<Image> characterThumbs;
    [SerializeField]
    List<Text> contentTexts;
    [SerializeField]
    Button continueButton;
    [SerializeField]
    Button skipTutorialButton;
    [SerializeField]
    TutorialPanelIconController iconController;
    /// <summary>
    /// Stored by `Show`. The continue button changes the index on this shared scene object.
    /// </summary>
    TutorialScene tutorialScene;

    public delegate void ContinueButtonClickEventHandler();
    public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate { };

    public delegate void SkipButtonClickEventHandler();
    public static event SkipButtonClickEventHandler SkipButtonClickEvent = delegate { };
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        continueButton.onClick.AddListener(() => 
        { 
            // Moves the index forward before the event is raised. A listener reading the scene
            // sees the next entry, which may be past the end of the list.
            tutorialScene.currentEntryIndex++;
            ContinueButtonClickEvent();
        });
        skipTutorialButton.onClick.AddListener(() => SkipButtonClickEvent());

        iconController.Init();
        // Starts hidden so that no thumbnail, text or button shows before the first `Show`.
        Hide();
    }

    public void Show(TutorialScene tutorialScene)
    {
        base.Show();

        this.tutorialScene = tutorialScene;

        // `currentEntryIndex` must be inside the range of `entries`.
        TutorialEntry entry = tutorialScene.entries[tutorialScene.currentEntryIndex];
        ShowCharacterPanel(entry.characterID);

        // Localize
        string localizedContent = MonoBehaviourSingleton<LocalizationSystem>.Instance.LocalizeTutorialSceneEntry(tutorialScene.sceneID, tutorialScene.currentEntryIndex);
        // An empty or null localization falls back to the text stored in the entry.
        ShowContentPanel(entry.characterID, string.IsNullOrEmpty(localizedContent) ? entry.content : localizedContent);

        // The skip button is not turned on here, so it stays hidden unless it is enabled
        // separately.
        SetContinueButtonActive(true);
        ShowIconPanel(tutorialScene.tutorialIconData);
    }

    public override void Hide()
    {
        base.Hide();

        characterThumbs.ForEach(thumb => thumb.gameObject.SetActive(false));
        contentTexts.ForEach(text => text.transform.parent.gameObject.SetActive(false));

        SetContinueButtonActive(false);
        SetSkipTutorialButtonActive(false);
        iconController.Hide();
    }

    public void SetContinueButtonActive(bool isActive)
    {
        continueButton.gameObject.SetActive(isActive);
    }

    public void SetSkipTutorialButtonActive(bool isActive)
    {
        skipTutorialButton.gameObject.SetActive(isActive);
    }

    private void ShowCharacterPanel(CharacterID characterID)
    {
        // Thumbnails are indexed by the character enum's integer value, so list order must match
        // enum order. `Show` does not turn off other thumbnails, and only `Hide` does.
        characterThumbs[(int)characterID].gameObject.SetActive(true);
    }

    private void ShowContentPanel(CharacterID characterID, string content)
    {
        Text text = null;
        switch (characterID)
        {
            // Admin lines go to the second text box. Every other character uses the first.
            case CharacterID.Admin:
                text = contentTexts[1];
                break;

            default:
                text = contentTexts[0];
                break;
        }

        text.text = content;
        // The parent of the text is the visible box, so it is turned on along with the text.
        text.transform.parent.gameObject.SetActive(true);
    }

    private void ShowIconPanel(TutorialIconData tutorialIconData)
    {
        // An icon ID of `None` leaves the icon hidden.
        if (tutorialIconData.iconID == TutorialIconID.None)
            return;

        iconController.Show(tutorialIconData);
    }
    #endregion
}
