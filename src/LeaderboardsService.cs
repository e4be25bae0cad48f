/*
 * Fetches a PlayFab leaderboard for one statistic and converts it into the game's Leaderboard,
 * attaching a user and a converted value to each entry. GetLeaderboard drives the request, and the
 * two conversion methods turn each PlayFab entry into a LeaderboardEntry using StatisticService
 * and UserService.
 */
using RSG;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

public class LeaderboardsService
{
  public static Promise<Leaderboard> GetLeaderboard(string statisticName)
  {
    var promise = new Promise<Leaderboard>();

    var request = new GetLeaderboardRequest
    {
      StatisticName = statisticName,
      MaxResultsCount = Config.Instance.maxLeaderboardEntries,
    };
    // These constraints ask PlayFab to include avatar, location, display name and linked accounts
    // in each entry's Profile, which UserFromPlayFabPlayerProfileModel reads.
    request.ProfileConstraints = new PlayerProfileViewConstraints
    {
      ShowAvatarUrl = true,
      ShowLocations = true,
      ShowDisplayName = true,
      ShowLinkedAccounts = true,
    };

    PlayFabClientAPI.GetLeaderboard(request, (result) =>
    {
      try
      {
        if (result.Leaderboard.Any())
        {
          Leaderboard leaderboard = new Leaderboard(statisticName);
          leaderboard.entries = LeaderboardFromPlayFabLeaderboardEntries(statisticName, result.Leaderboard);
          promise.Resolve(leaderboard);
        }
        else
        {
          // An empty leaderboard resolves with null instead of a Leaderboard with no entries, so
          // callers must check for null.
          promise.Resolve(null);
        }
      }
      catch (System.Exception ex)
      {
        promise.Reject(ex);
      }
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  public static List<LeaderboardEntry> LeaderboardFromPlayFabLeaderboardEntries(string statisticName, List<PlayerLeaderboardEntry> playerLeaderboardEntries)
  {
    List<LeaderboardEntry> entries = new List<LeaderboardEntry>();

    playerLeaderboardEntries.ForEach((playerLeaderboardEntry) =>
    {
      LeaderboardEntry leaderboardEntry = LeaderboardEntryFromPlayFabLeaderboardEntry(
        statisticName, playerLeaderboardEntry
      );

      leaderboardEntry.user = UserService.UserFromPlayFabPlayerProfileModel(playerLeaderboardEntry.Profile);

      entries.Add(leaderboardEntry);
    });

    return entries;
  }

  public static LeaderboardEntry LeaderboardEntryFromPlayFabLeaderboardEntry(string statisticName, PlayerLeaderboardEntry playerLeaderboardEntry)
  {
    // The raw stat value is converted per statistic name before storing, and PlayFab's position is
    // kept unchanged.
    int value = StatisticService.StatisticValueFromPlayFabStatisticValue(statisticName, playerLeaderboardEntry.StatValue);
    return new LeaderboardEntry(playerLeaderboardEntry.Position, value);
  }
}
