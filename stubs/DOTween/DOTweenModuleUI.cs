// Stand-in for DOTween's DG.Tweening.DOTweenModuleUI: tweens of UI objects.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens of UI objects; each sets the end value at once.</summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            Vector2 position = target.anchoredPosition;
            position.x = endValue;
            target.anchoredPosition = position;
            return new Tweener();
        }
    }
}
