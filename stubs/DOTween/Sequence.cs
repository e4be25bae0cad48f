// Stand-in for DOTween's DG.Tweening.Sequence: tweens played one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>Tweens played one after another; each has set its end value already.</summary>
    public class Sequence : Tween
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        internal Sequence()
        {
        }

        public Sequence Append(Tween tween)
        {
            tweens.Add(tween);
            return this;
        }
    }
}
