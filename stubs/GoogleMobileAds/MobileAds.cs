// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.MobileAds: starts the ads SDK.
namespace GoogleMobileAds.Api
{
    /// <summary>Starts the ads SDK. Ads here load and show at once, without a network.</summary>
    public static class MobileAds
    {
        /// <summary>Stand-in switch (tests): while true every ad load fails with OnAdFailedToLoad.</summary>
        public static bool StandInFailLoads;

        /// <summary>The message of a load failed through <see cref="StandInFailLoads"/>.</summary>
        internal const string StandInFailMessage = "No ad to show (no fill)";

        /// <summary>Starts the SDK afresh: the shared rewarded video ad starts unloaded and without listeners.</summary>
        public static void Initialize(string appId)
        {
            RewardBasedVideoAd.StandInReset();
        }
    }
}
