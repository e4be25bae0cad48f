// Stand-in for DOTween's DG.Tweening.ShortcutExtensions: tweens of Unity objects.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens of Unity objects; each sets the end value at once.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            target.localScale = endValue;
            return new Tweener();
        }
    }
}
