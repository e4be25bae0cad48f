// Stand-in for Facebook's Facebook.Unity.ILoginResult: the answer to a sign-in.
namespace Facebook.Unity
{
    /// <summary>The answer to a sign-in.</summary>
    public interface ILoginResult : IResult
    {
        /// <summary>The token of the signed-in user; null when the sign-in failed.</summary>
        AccessToken AccessToken { get; }
    }
}
