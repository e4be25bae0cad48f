// Stand-in for DOTween's DG.Tweening.Tween: an animation of values over time.
namespace DG.Tweening
{
    /// <summary>An animation: here it sets its end values at once; one looping without end never completes.</summary>
    public abstract class Tween
    {
        internal int loops = 1;
        internal bool isKilled;

        /// <summary>Whether the tween has reached its end (never while looping without end).</summary>
        internal bool IsComplete
        {
            get { return loops != -1; }
        }
    }
}
