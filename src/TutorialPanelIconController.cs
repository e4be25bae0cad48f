/*
 * Shows a tutorial pointer icon at a set position and animates it in an endless loop. It slides
 * left by `movePosition.x` over `moveSecs`, then snaps back almost at once. `Init` must run first,
 * because it gets the transform and image that `Show` uses.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanelIconController : BaseMonoBehaviour
{
    #region PROPERTIES
    /// <summary>
    /// Only the x value is used by the animation.
    /// </summary>
    public Vector2 movePosition;
    public float moveSecs;

    RectTransform rectTransform;
    Image icon;
    Sequence loop;
    TutorialIconData tutorialIconData;
    #endregion

    #region METHODS

    public override void Init()
    {
        base.Init();

        rectTransform = GetComponent<RectTransform>();
        icon = GetComponent<Image>();
    }

    public void Show(TutorialIconData tutorialIconData)
    {
        base.Show();

        this.tutorialIconData = tutorialIconData;

        icon.sprite = ResourcesSystem.Instance.GetTutorialIconByID(tutorialIconData.iconID.ToString());
        icon.SetNativeSize();
        rectTransform.anchoredPosition = tutorialIconData.position;

        InitSequence();
    }

    public override void Hide()
    {
        base.Hide();

        // Ends the looping tween, which would otherwise keep running after the icon is hidden.
        loop.Kill();
    }

    private void InitSequence()
    {
        loop = DOTween.Sequence();

        // With position.x at 100 and `movePosition.x` at 30, the icon moves to 70 over `moveSecs`
        // and then jumps back to 100 in 0.01 seconds.
        loop.Append(rectTransform.DOAnchorPosX(tutorialIconData.position.x - movePosition.x, moveSecs));
        loop.Append(rectTransform.DOAnchorPosX(tutorialIconData.position.x, 0.01f));

        // A loop count of -1 makes the sequence repeat until it is killed.
        loop.SetLoops(-1);
    }
    #endregion
}
