// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdSize: the size of a banner.
namespace GoogleMobileAds.Api
{
    /// <summary>The size of a banner.</summary>
    public class AdSize
    {
        /// <summary>The standard banner.</summary>
        public static readonly AdSize Banner = new AdSize();

        AdSize()
        {
        }
    }
}
