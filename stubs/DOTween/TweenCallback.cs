// Stand-in for DOTween's DG.Tweening.TweenCallback: a callback of a tween.
namespace DG.Tweening
{
    /// <summary>A callback of a tween.</summary>
    public delegate void TweenCallback();
}
