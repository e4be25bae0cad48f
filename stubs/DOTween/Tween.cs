// Stand-in for DOTween's DG.Tweening.Tween: an animation of values over time.
namespace DG.Tweening
{
    /// <summary>
    /// An animation of values over time. Here a tween sets its end values at once and is then
    /// complete; a sequence looping without end stays playing but changes nothing more.
    /// </summary>
    public abstract class Tween
    {
        internal Ease ease;
        internal int loops = 1;
        internal bool isKilled;

        /// <summary>Whether the tween has reached its end (never while looping without end).</summary>
        internal bool IsComplete
        {
            get { return loops != -1; }
        }
    }
}
