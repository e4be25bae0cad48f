// Stand-in for PlayFab's PlayFab.ClientModels.UserDataRecord: one value of the player's data.
namespace PlayFab.ClientModels
{
    /// <summary>One value of the player's data.</summary>
    public class UserDataRecord
    {
        public string Value;
    }
}
