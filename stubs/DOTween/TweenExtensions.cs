// Stand-in for DOTween's DG.Tweening.TweenExtensions: controls of a running tween.
namespace DG.Tweening
{
    /// <summary>Controls of a running tween. A null tween is ignored, as DOTween's safe mode does.</summary>
    public static class TweenExtensions
    {
        /// <summary>Stops the tween (and a sequence's tweens); values stay where they are.</summary>
        public static void Kill(this Tween tween)
        {
            if (tween == null)
                return;

            tween.isKilled = true;
            Sequence sequence = tween as Sequence;
            if (sequence != null)
                sequence.tweens.ForEach(child => child.Kill());
        }

        /// <summary>Whether the tween exists and has not been killed.</summary>
        public static bool IsActive(this Tween tween)
        {
            return tween != null && !tween.isKilled;
        }
    }
}
