// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.InterstitialAd: a full-screen ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>A full-screen ad: it loads at once (unless MobileAds.StandInFailLoads) and closes as soon as shown.</summary>
    public class InterstitialAd
    {
        #region Non public members
        bool isLoaded;
        #endregion

        #region Events
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        #endregion

        /// <summary>Every ad unit serves the same ads here.</summary>
        public InterstitialAd(string adUnitId)
        {
        }

        #region Public methods
        public void LoadAd(AdRequest request)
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

        /// <summary>Shows the loaded ad, which the player closes at once; does nothing when none is loaded.</summary>
        public void Show()
        {
            if (!isLoaded)
                return;

            isLoaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
