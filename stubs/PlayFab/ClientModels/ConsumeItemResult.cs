// Stand-in for PlayFab's PlayFab.ClientModels.ConsumeItemResult: the answer to consuming an item.
namespace PlayFab.ClientModels
{
    /// <summary>The answer to consuming an item.</summary>
    public class ConsumeItemResult
    {
    }
}
