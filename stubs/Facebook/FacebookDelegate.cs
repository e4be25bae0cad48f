// Stand-in for Facebook's Facebook.Unity.FacebookDelegate<T>: the callback of a Facebook call.
namespace Facebook.Unity
{
    /// <summary>The callback of a Facebook call.</summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
