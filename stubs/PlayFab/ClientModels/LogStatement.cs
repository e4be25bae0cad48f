// Stand-in for PlayFab's PlayFab.ClientModels.LogStatement: a line a cloud script function logged.
namespace PlayFab.ClientModels
{
    /// <summary>A line a cloud script function logged.</summary>
    public class LogStatement
    {
        public string Message;
    }
}
