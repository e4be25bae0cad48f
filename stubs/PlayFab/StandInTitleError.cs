// Stand-in for PlayFab's game server: a call the title refuses (stand-in's own type, not PlayFab API).
using System;

namespace PlayFab
{
    /// <summary>Thrown by <see cref="StandInTitle"/> when it refuses a call; the API answers it as a PlayFabError.</summary>
    internal class StandInTitleError : Exception
    {
        public StandInTitleError(string message) : base(message)
        {
        }
    }
}
