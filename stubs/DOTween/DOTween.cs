// Stand-in for DOTween's DG.Tweening.DOTween: makes tweens.
namespace DG.Tweening
{
    /// <summary>Makes tweens.</summary>
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }
}
