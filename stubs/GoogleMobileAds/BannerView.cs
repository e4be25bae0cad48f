// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.BannerView: a banner ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner ad. A load succeeds at once (unless <see cref="MobileAds.StandInFailLoads"/>) and
    /// shows the banner; Show and Hide toggle it.
    /// </summary>
    public class BannerView
    {
        #region Events
        public event EventHandler<EventArgs> OnAdLoaded;
        #endregion

        /// <summary>Stand-in member (tests): whether the banner is on screen.</summary>
        public bool StandInIsShown { get; private set; }

        /// <summary>The ad unit, size and place change nothing here: no ad is drawn.</summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        #region Public methods
        public void LoadAd(AdRequest request)
        {
            if (MobileAds.StandInFailLoads)
            {
                return;
            }

            // A loaded banner appears on screen, as the SDK's does.
            StandInIsShown = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            StandInIsShown = true;
        }

        public void Hide()
        {
            StandInIsShown = false;
        }
        #endregion
    }
}
