// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.RewardBasedVideoAd: the shared rewarded video ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>The shared rewarded video: it loads at once (unless MobileAds.StandInFailLoads); Show pays and closes.</summary>
    public class RewardBasedVideoAd
    {
        #region Non public members
        static RewardBasedVideoAd instance;
        bool isLoaded;
        #endregion

        #region Events
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        #endregion

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null)
                    instance = new RewardBasedVideoAd();

                return instance;
            }
        }

        RewardBasedVideoAd()
        {
        }

        #region Public methods
        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (MobileAds.StandInFailLoads)
            {
                isLoaded = false;
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = MobileAds.StandInFailMessage });
                return;
            }

            isLoaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        /// <summary>Plays the loaded video to the end and pays its reward; does nothing when none is loaded.</summary>
        public void Show()
        {
            if (!isLoaded)
                return;

            isLoaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>Stand-in member: drops the shared ad, so the next <see cref="Instance"/> is a new one.</summary>
        internal static void StandInReset()
        {
            instance = null;
        }
    }
}
