// Stand-in for DOTween's DG.Tweening.Ease: the curve of a tween.
namespace DG.Tweening
{
    /// <summary>The curve of a tween. Tweens here jump to their end value, so the curve changes nothing.</summary>
    public enum Ease
    {
        InOutBack
    }
}
