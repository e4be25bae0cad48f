// Stand-in for Facebook's Facebook.Unity.AccessToken: the token of the signed-in user.
namespace Facebook.Unity
{
    /// <summary>The token of the signed-in user. The stand-in's token string is "local-test-token-" and the user id.</summary>
    public class AccessToken
    {
        const string TokenPrefix = "local-test-token-";

        /// <summary>The token of the signed-in user; null while signed out.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }

        internal AccessToken(string userId)
        {
            UserId = userId;
            TokenString = TokenPrefix + userId;
        }
    }
}
