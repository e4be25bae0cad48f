/*
 * Shows one promoted title image at a time, switching to a random title every shuffleTime seconds
 * while active. A tap opens the current title's link, and a swipe steps to the neighbouring title
 * with wraparound. Init must supply titles and images of matching length before Show, because one
 * index reads both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoreGamesTitlesPanelController : BaseMonoBehaviour, IPointerClickHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    private RawImage image;

    private List<PromoTitleData> titlesData;
    private Texture[] imageTextures;
    private int currentTitleIndex;

    private string CurrentTitleLink { get { return titlesData[currentTitleIndex].linkURL; } }

    [SerializeField]
    private float shuffleTime = 2f;

    private TouchData touchData;

    public void OnPointerClick(PointerEventData eventData)
    {
        Application.OpenURL(CurrentTitleLink);
    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The swipe vector is release minus press position, and TouchData's Direction picks the
        // step.
        touchData = new TouchData(eventData.position - eventData.pressPosition);
        // Stopping coroutines ends the shuffle, so the swiped-to title stays until Show is called
        // again.
        StopAllCoroutines();

        // Any direction other than Left or Right leaves the index unchanged but still redraws.
        switch (touchData.Direction)
        {
            case Direction.Left:
                {
                    currentTitleIndex--;
                    if (currentTitleIndex < 0)
                    {
                        currentTitleIndex = titlesData.Count - 1;
                    }

                    break;
                }
            case Direction.Right:
                {
                    currentTitleIndex++;
                    if (currentTitleIndex > titlesData.Count - 1)
                    {
                        currentTitleIndex = 0;
                    }

                    break;
                }
        }

        ShowCurrentTitlePanel();
    }

    public void Init(List<PromoTitleData> titlesData, Texture[] imageTextures)
    {
        base.Init();
        this.titlesData = titlesData;
        this.imageTextures = imageTextures;
    }

    public override void Show()
    {
        base.Show();
        StartCoroutine(TitleShuffleRoutine());
    }

    public override void Hide()
    {
        base.Hide();
        StopAllCoroutines();
    }

    public void ShowCurrentTitlePanel()
    {
        image.texture = imageTextures[currentTitleIndex];
        // Deactivating and reactivating the image object makes its OnDisable and OnEnable handlers
        // run on every title change.
        image.gameObject.SetActive(false);
        image.gameObject.SetActive(true);
    }

    private System.Collections.IEnumerator TitleShuffleRoutine()
    {
        // The loop ends once the base IsActive is false.
        while (IsActive)
        {
            // The random pick may repeat the title already shown.
            currentTitleIndex = UnityEngine.Random.Range(0, titlesData.Count);
            ShowCurrentTitlePanel();

            yield return new WaitForSeconds(shuffleTime);
        }
    }
}

[Serializable]
public class PromoTitleData
{
    public string id;
    public string displayName;
    public string linkURL;
    public string imageURL;
}
