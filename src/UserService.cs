/*
 * Wraps PlayFab client calls and the Facebook Graph API in RSG promises for reading and updating
 * the signed-in user's profile. Each call resolves from the SDK's success callback and rejects
 * with an Exception carrying the SDK's error message. GetUser turns the returned PlayFab profile
 * into a User through UserFromPlayFabPlayerProfileModel, and GetFacebookPictureURL supplies URLs
 * that UpdatePlayerAvatarURL can store back on the profile.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

using Facebook.Unity;
using RSG;
using PlayFab;
using PlayFab.ClientModels;

public static class UserService 
{
	#region Public methods
    public static Promise<User> GetUser()
    {
        var promise = new Promise<User>();

        // Requests the profile sections that UserFromPlayFabPlayerProfileModel reads: name, dates,
        // locations, linked accounts and avatar.
        var request = new GetPlayerProfileRequest 
        {
            ProfileConstraints = new PlayerProfileViewConstraints
            {
                ShowDisplayName = true,
                ShowCreated = true,
                ShowLastLogin = true,
                ShowLocations = true,
                ShowLinkedAccounts = true,
                ShowAvatarUrl = true
            }
        };
        PlayFabClientAPI.GetPlayerProfile(request, 
            result => 
            {
                // Conversion errors reject the promise instead of escaping the PlayFab callback.
                try
                {  
                    User user = UserFromPlayFabPlayerProfileModel(result.PlayerProfile);
                    promise.Resolve(user);    
                }
                catch(Exception e)
                {
                    promise.Reject(e);
                }
            }, 
            error => 
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    public static Promise<string> UpdateDisplayName(string displayName = "")
    {
        var promise = new Promise<string>();

        // A null or empty name falls back to the guest display name from Config.
        string playerDisplayName = string.IsNullOrEmpty(displayName) ? SingletonScriptableObject<Config>.Instance.guestDisplayName : displayName;
        var request = new UpdateUserTitleDisplayNameRequest { DisplayName = playerDisplayName};
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, 
            result => 
            {
                try
                {
                    string updatedDisplayName = result.DisplayName;
                    // Resolves with the name PlayFab reports back, not the one that was sent.
                    promise.Resolve(updatedDisplayName);
                }
                catch(Exception e)
                {
                    promise.Reject(e);
                }
            }, 
            error => 
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    public static User UserFromPlayFabPlayerProfileModel(PlayerProfileModel playerProfileModel)
    {
        User user = new User(playerProfileModel.PlayerId, playerProfileModel.DisplayName);
        // Created and LastLogin are nullable dates, and a missing one becomes an empty string.
        user.created = playerProfileModel.Created.ToString();
        user.lastLogin = playerProfileModel.LastLogin.ToString();

        if (playerProfileModel.Locations != null && playerProfileModel.Locations.Any())
        {
            // Only the first reported location is kept, stored as country code text and city.
            user.location = new Location(playerProfileModel.Locations.FirstOrDefault().CountryCode.ToString(), playerProfileModel.Locations.FirstOrDefault().City);
        }

        string playerAvatarURL = playerProfileModel.AvatarUrl;

        // An empty avatar URL leaves the User's own default untouched.
        if (!string.IsNullOrEmpty(playerAvatarURL))
        {
            user.avatarURL = playerAvatarURL;
        }

        if (playerProfileModel.LinkedAccounts != null && playerProfileModel.LinkedAccounts.Any())
        {
            // The Facebook link is found by comparing the platform enum's name as text; the first
            // such account supplies the id and username.
            var linkedFacebookAccount = playerProfileModel.LinkedAccounts.FirstOrDefault(a => a.Platform.Value.ToString() == "Facebook");

            if (linkedFacebookAccount != null)
            {
                user.facebookID = linkedFacebookAccount.PlatformUserId;
                user.facebookUsername = linkedFacebookAccount.Username;
            }
        }

        return user;
    }

    public static Promise<string> GetFacebookPictureURL(string facebookID = null)
    {
        var promise = new Promise<string>();

        try
        {
            // A null facebookID queries the signed-in Facebook user through /me, and the large
            // picture is requested.
            FB.API("/" + (facebookID == null ? "me" : facebookID) + "?fields=picture&type=large", HttpMethod.GET, result => 
            {
                IDictionary<string, object> pictureDictionary;
                // Starts empty, so any response lacking picture.data.url resolves with an empty
                // string rather than rejecting.
                string Url = string.Empty;
                if (Utilities.TryGetValue (result.ResultDictionary, "picture", out pictureDictionary)) 
                {    
                    IDictionary<string, object> dataDictionary;
                    if (Utilities.TryGetValue (pictureDictionary, "data", out dataDictionary))
                    {
                        Utilities.TryGetValue (dataDictionary, "url", out Url);
                    }
                } 
                promise.Resolve(Url);
            }, null);  
        }    
        catch(Exception e)
        {
            // Catches only exceptions thrown while issuing the FB.API call, not problems in its
            // later result.
            promise.Reject(e);
        }

        return promise;
    }

    public static Promise UpdatePlayerAvatarURL(string playerAvatarUrl)
    {
        var promise = new Promise();

        var request = new UpdateAvatarUrlRequest 
        {       
            ImageUrl = playerAvatarUrl
        };

        PlayFabClientAPI.UpdateAvatarUrl(request, 
            result => 
            {                
                // The result carries nothing to read, so success only resolves.
                promise.Resolve();
            }, 
            error => 
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }
	#endregion
}
