/*
 * Runs a cross-promotion panel that shows one promoted title at a time, with left and right
 * browsing. Init() wires the buttons, and Init(data) stores the settings, reserves one texture
 * slot per title and fills each slot from local storage or by download. Show checks the play
 * thresholds and the prompt cap, then starts a coroutine that waits until every slot is filled,
 * picks a random starting title and displays it. currentCrossPromoTitleIndex is shared by the
 * navigation handlers and ShowCrossPromoTitlePanelController. Init(data) must run before Show,
 * since Show reads the stored data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CrossPromoPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private CrossPromoTitlePanelController crossPromoTitlePanelController;
    [SerializeField]
    private Button leftButton;
    [SerializeField]
    private Button rightButton;
    [SerializeField]
    private Button returnButton;

    /// <summary>
    /// Holds one texture per entry of titlesData, in the same order; a null slot means that image
    /// is still loading.
    /// </summary>
    private Texture[] titleTextures;
    private CrossPromoPanelData crossPromoPanelData;
    /// <summary>
    /// Index into both titlesData and titleTextures for the title on screen; navigation wraps it at
    /// both ends.
    /// </summary>
    private int currentCrossPromoTitleIndex;
    /// <summary>
    /// Counts the calls to Show that passed ShouldShow during this object's lifetime, compared
    /// against maxSessionPrompts.
    /// </summary>
    private int totalPrompts;

    public override void Init()
    {
        crossPromoTitlePanelController.Init();
        InitNavigationButtons();
    }

    public void Init(CrossPromoPanelData crossPromoPanelData)
    {
        this.crossPromoPanelData = crossPromoPanelData;
        titleTextures = new Texture[crossPromoPanelData.titlesData.Count];
        GetTitlesImages();
    } 

    public void Show(PlayerUserData playerUserData, Session session)
    {
        // When the thresholds are not met or the cap is reached, Show returns without counting a
        // prompt.
        if (!ShouldShow(playerUserData, session.totalPlays))
        {
            return;
        }

        totalPrompts++;
        // Keeps the return button hidden until the routine below has every texture and displays a
        // title.
        returnButton.gameObject.SetActive(false);
        // With an empty title list no routine starts, so the panel shows no title and no buttons,
        // yet the prompt still counts.
        if (crossPromoPanelData.titlesData.Any())
        {
            StartCoroutine(ShowCrossPromoTitlePanelRoutine());
        }
    }

    public override void Hide()
    {
        crossPromoTitlePanelController.Hide();
        HideNavigationButtons();
    }

    public void OnLeftButtonClick()
    {
        // Steps back with wraparound: with 3 titles, index 0 becomes 2.
        currentCrossPromoTitleIndex = currentCrossPromoTitleIndex >= 1 ?
            currentCrossPromoTitleIndex - 1 :
            crossPromoPanelData.titlesData.Count - 1;

        ShowCrossPromoTitlePanelController();
    }

    public void OnRightButtonClick()
    {
        // Steps forward with wraparound: with 3 titles, index 2 becomes 0.
        currentCrossPromoTitleIndex = currentCrossPromoTitleIndex < crossPromoPanelData.titlesData.Count - 1 ?
            currentCrossPromoTitleIndex + 1 :
            currentCrossPromoTitleIndex = 0;

        ShowCrossPromoTitlePanelController();
    }

    public IEnumerator ShowCrossPromoTitlePanelRoutine()
    {
        // Polls every 0.1 s for as long as any slot is still null.
        while (titleTextures.Any(texture => texture == null))
        {
            yield return new WaitForSeconds(0.1f);
        }
        SetInitialTitleIndex();
        ShowCrossPromoTitlePanelController();
        ShowNavigationButtons();
        returnButton.gameObject.SetActive(true);
    }

    public void ShowCrossPromoTitlePanelController()
    {
        Texture titleTexture = titleTextures[currentCrossPromoTitleIndex];

        crossPromoTitlePanelController.Show(
            crossPromoPanelData.titlesData[currentCrossPromoTitleIndex],
            titleTexture
        );
    }

    /// <summary>
    /// A cached texture fills its slot at once; otherwise a download coroutine fills it later, and
    /// IndexOf locates the slot from the title object.
    /// </summary>
    public void GetTitlesImages()
    {
        //Get Images from local storage
        crossPromoPanelData.titlesData.ForEach(
            data =>
            {
                Texture titleTexture = ResourcesSystem.Instance.GetPromoTitleTextureByID(data.id);
                if (titleTexture != null)
                {
                    titleTextures[crossPromoPanelData.titlesData.IndexOf(data)] = titleTexture;
                }
                else
                {
                    StartCoroutine(TitleTextureInitRoutine(data));
                }
            }
        );
    }

    private void InitNavigationButtons()
    {
        leftButton.onClick.AddListener(OnLeftButtonClick);
        rightButton.onClick.AddListener(OnRightButtonClick);
        returnButton.onClick.AddListener(Hide);
        HideNavigationButtons();
    }

    private void ShowNavigationButtons()
    {
        // The arrows appear only when there is more than one title to browse.
        leftButton.gameObject.SetActive(crossPromoPanelData.titlesData.Count > 1);
        rightButton.gameObject.SetActive(crossPromoPanelData.titlesData.Count > 1);
        returnButton.gameObject.SetActive(true);
    }

    private void HideNavigationButtons()
    {
        leftButton.gameObject.SetActive(false);
        rightButton.gameObject.SetActive(false);
        returnButton.gameObject.SetActive(false);
    }

    private void SetInitialTitleIndex()
    {
        // The integer Random.Range excludes its upper bound, so the result always falls in
        // 0..Count-1.
        currentCrossPromoTitleIndex = UnityEngine.Random.Range(0, crossPromoPanelData.titlesData.Count());
    }

    /// <summary>
    /// Downloads the title image from imageURL and writes it into that title's slot; this is what
    /// lets the wait in ShowCrossPromoTitlePanelRoutine finish once all slots are set.
    /// </summary>
    private IEnumerator TitleTextureInitRoutine(PromoTitleData titleData)
    {
        WWW www = new WWW(titleData.imageURL);
        yield return www;

        titleTextures[crossPromoPanelData.titlesData.IndexOf(titleData)] = www.texture;
        // Only successful downloads are stored locally.
        if (www.error == null)
        {
            ResourcesSystem.Instance.SetPromoTitleTexture(titleData.id, www.texture);
        }
    }

    private bool ShouldShow(PlayerUserData playerUserData, int sessionTotalPlays)
    {
        // Both the play threshold and the prompt cap must allow the prompt.
        return IsPlayToShow(playerUserData, sessionTotalPlays) && IsNotMaxPrompts();
    }

    /// <summary>
    /// Either threshold is enough: with initialSession 3 and initialPlay 5, a player in their 2nd
    /// session qualifies after 5 plays, and from the 3rd session on at any play count.
    /// </summary>
    private bool IsPlayToShow(PlayerUserData playerUserData, int sessionTotalPlays)
    {
        if (playerUserData.totalSessions >= crossPromoPanelData.initialSession)
        {
            return true;
        }

        if (sessionTotalPlays >= crossPromoPanelData.initialPlay)
        {
            return true;
        }

        return false;
    }

    private bool IsNotMaxPrompts()
    {
        // A maxSessionPrompts of 0 disables the cap; with 2, only the first two qualifying calls
        // show the panel.
        return totalPrompts < crossPromoPanelData.maxSessionPrompts || crossPromoPanelData.maxSessionPrompts == 0;
    }
}

/// <summary>
/// Serialized settings: session and play thresholds, the per-lifetime prompt cap and the promoted
/// titles.
/// </summary>
[Serializable]
public class CrossPromoPanelData
{
    public int initialSession;
    public int initialPlay;
    public int maxSessionPrompts;
    public List<PromoTitleData> titlesData = new List<PromoTitleData>();
}
