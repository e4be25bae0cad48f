// Stand-in for Facebook's login result: the answer to a sign-in.
namespace Facebook.Unity
{
    /// <summary>The answer to a sign-in.</summary>
    internal class LoginResult : ILoginResult
    {
        public string Error { get; }
        public bool Cancelled { get; }
        public AccessToken AccessToken { get; set; }
    }
}
