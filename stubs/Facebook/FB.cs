// Stand-in for Facebook's Facebook.Unity.FB: sign-in and Graph API queries.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Answered locally at once: sign-in succeeds as this device's test user; the Graph API
    /// answers "/&lt;id&gt;?fields=..." with the id and, when asked, its picture URL.
    /// </summary>
    public static class FB
    {
        /// <summary>Host of the picture URLs (a reserved name that never resolves).</summary>
        const string PictureHost = "https://graph.facebook.invalid/";

        public static bool IsInitialized { get; private set; }

        static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>Signs in as the local test user.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken(TestUserId());
            callback?.Invoke(new LoginResult { AccessToken = AccessToken.CurrentAccessToken });
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            string[] parts = query.TrimStart('/').Split(new[] { '?' }, 2);
            string id = parts[0];
            if (id == "me")
            {
                if (!IsLoggedIn)
                {
                    callback?.Invoke(new GraphResult { Error = "An active access token must be used to query the current user." });
                    return;
                }
                id = AccessToken.CurrentAccessToken.UserId;
            }

            Dictionary<string, object> answer = new Dictionary<string, object> { { "id", id } };
            if (RequestedFields(parts).Contains("picture"))
            {
                string url = PictureHost + Uri.EscapeDataString(id) + "/picture";
                answer["picture"] = new Dictionary<string, object>
                {
                    { "data", new Dictionary<string, object> { { "url", url } } }
                };
            }

            callback?.Invoke(new GraphResult { ResultDictionary = answer });
        }

        /// <summary>The names listed in the query's "fields" parameter.</summary>
        static IEnumerable<string> RequestedFields(string[] queryParts)
        {
            if (queryParts.Length < 2)
                return Enumerable.Empty<string>();

            return queryParts[1].Split('&')
                                .Where(parameter => parameter.StartsWith("fields="))
                                .SelectMany(parameter => parameter.Substring("fields=".Length).Split(','));
        }

        /// <summary>The local test user's id: the same on every sign-in from this device.</summary>
        static string TestUserId()
        {
            // FNV-1a, which unlike string.GetHashCode gives the same number in every run.
            ulong hash = 14695981039346656037UL;
            foreach (char c in SystemInfo.deviceUniqueIdentifier)
            {
                hash ^= c;
                hash *= 1099511628211UL;
            }

            return "1000" + (hash % 100000000000UL).ToString("D11");
        }
    }
}
