/*
 * Loads the images for a list of promoted titles, from local storage or by download, and hands
 * titles and images to the titles panel once every slot is filled. initCount counts filled slots:
 * each cached hit and each finished download adds one, and InitTitlesPanelController completes
 * setup only when the count matches the title list. Show waits on isReady before showing the
 * titles panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class MoreGamesPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private MoreGamesTitlesPanelController titlesPanelController;

    /// <summary>
    /// Becomes true only after the titles panel has received all titles and images.
    /// </summary>
    public bool isReady;
    private List<PromoTitleData> titlesData;
    private Texture[] imageTextures;
    /// <summary>
    /// Number of texture slots filled so far, whether from cache or from a finished download.
    /// </summary>
    private int initCount;

    public void Init(List<PromoTitleData> titlesData)
    {
        titlesPanelController.Init();
        imageTextures = new Texture[titlesData.Count];
        this.titlesData = titlesData;
        initCount = 0;
        GetTitlesImages();
    }

    public override void Show()
    {
        if (!gameObject.activeInHierarchy)
        {
            base.Show();
        }

        // A new waiting routine starts on every call, even when the panel was already active.
        StartCoroutine(ShowTitlesPanelRoutine());
    }

    public override void Hide()
    {
        base.Hide();
        titlesPanelController.Hide();
        StopCoroutine(ShowTitlesPanelRoutine());
    }

    private IEnumerator ShowTitlesPanelRoutine()
    {
        while (!isReady)
        {
            yield return new WaitForSeconds(0.1f);
        }

        titlesPanelController.Show();
    }

    public void GetTitlesImages()
    {
        //Get Images from local storage
        for (int i = 0; i < titlesData.Count; i++)
        {
            Texture titleImage = ResourcesSystem.Instance.GetPromoTitleTextureByID(titlesData[i].id);

            if (titleImage != null)
            {
                imageTextures[i] = titleImage;
                initCount++;
            }
            else
            {
                StartCoroutine(InitMoreGamesOnPanelButtonRoutine(i, titlesData[i]));
            }
        }

        // Completes setup here when every image was cached; otherwise the count is short and the
        // last finished download completes it.
        InitTitlesPanelController();
    }

    private IEnumerator InitMoreGamesOnPanelButtonRoutine(int index, PromoTitleData titleData)
    {
        WWW www = new WWW(titleData.imageURL);
        yield return www;

        // The slot is filled and counted even when the download reported an error; only the local
        // cache write depends on success.
        imageTextures[index] = www.texture;

        if (www.error == null)
        {
            ResourcesSystem.Instance.SetPromoTitleTexture(titleData.id, www.texture);
        }

        initCount++;
        InitTitlesPanelController();
    }

    private void InitTitlesPanelController()
    {
        if (initCount == titlesData.Count)
        {
            titlesPanelController.Init(titlesData, imageTextures);
            isReady = true;
        }
    }
}
