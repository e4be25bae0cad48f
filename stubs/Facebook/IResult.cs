// Stand-in for Facebook's Facebook.Unity.IResult: the answer to a Facebook call.
namespace Facebook.Unity
{
    /// <summary>The answer to a Facebook call.</summary>
    public interface IResult
    {
        /// <summary>Why the call failed; null on success.</summary>
        string Error { get; }

        /// <summary>Whether the user cancelled the call.</summary>
        bool Cancelled { get; }
    }
}
