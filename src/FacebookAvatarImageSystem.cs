/*
 * Fills a Facebook user's missing avatar URL from the Graph picture URL; the promise resolves once
 * the local user is updated, before the PlayFab avatar update finishes.
 */
using RSG;
using System;

using UnityEngine;

public static class FacebookAvatarImageSystem
{
	#region Public methods
	public static bool CanApply(User user)
	{
		return user.Type == UserType.Facebook && string.IsNullOrEmpty(user.avatarURL);
	}

	public static Promise Apply(User user)
	{
		Promise promise = new Promise();
		UserService.GetFacebookPictureURL(user.facebookID).Then(url => 
		{
			user.avatarURL = url;
			promise.Resolve();
			UserService.UpdatePlayerAvatarURL(user.avatarURL).Catch(Debug.LogException);
		}).Catch(promise.Reject);
		return promise;
	}
	#endregion
}
