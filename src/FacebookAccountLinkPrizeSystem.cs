/*
 * Grants a one-time prize for linking Facebook: sets the linked flag, saves only the UserData
 * section, and applies the prize, logging either call's failure without waiting for it.
 */
using RSG;
using System.Collections.Generic;

using UnityEngine;

public static class FacebookAccountLinkPrizeSystem
{
	#region Public methods
	public static bool CanApply(PlayerData playerData)
	{
		return !playerData.userData.hasLinkedFacebookAccount;
	}

	public static void Apply(Player player, CatalogBundle prize)
	{
		player.data.userData.hasLinkedFacebookAccount = true;
		PlayerDataService.SetPlayerData(new List<string> { "UserData" }, player.data).Catch(Debug.LogException);
		PrizeUnlockSystem.Apply(player, prize).Catch(Debug.LogException);
	}
	#endregion
}
