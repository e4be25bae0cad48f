// Stand-in for PlayFab's PlayFab.PlayFabError: why a call to the game server failed.
namespace PlayFab
{
    /// <summary>Why a call to the game server failed.</summary>
    public class PlayFabError
    {
        public string ErrorMessage;
    }
}
