// Stand-in for DOTween's DG.Tweening.TweenSettingsExtensions: settings chained on a tween.
namespace DG.Tweening
{
    /// <summary>Settings chained on a tween.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>The tween is at its end already, so the curve changes nothing.</summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            return tween;
        }

        /// <summary>-1 loops without end.</summary>
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        /// <summary>Runs action at once when the tween is complete and alive; a tween looping without end never completes.</summary>
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            if (tween.IsComplete && tween.IsActive())
                action();

            return tween;
        }
    }
}
