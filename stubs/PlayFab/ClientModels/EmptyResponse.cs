// Stand-in for PlayFab's PlayFab.ClientModels.EmptyResponse: an answer that carries nothing.
namespace PlayFab.ClientModels
{
    /// <summary>An answer that carries nothing.</summary>
    public class EmptyResponse
    {
    }
}
