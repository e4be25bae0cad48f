// Stand-in for DOTween's DG.Tweening.Tweener: a tween of one value.
namespace DG.Tweening
{
    /// <summary>A tween of one value, which it has set to its end value on creation.</summary>
    public class Tweener : Tween
    {
        internal Tweener()
        {
        }
    }
}
