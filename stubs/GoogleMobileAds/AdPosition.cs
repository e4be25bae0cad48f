// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdPosition: where a banner sits on screen.
namespace GoogleMobileAds.Api
{
    /// <summary>Where a banner sits on screen.</summary>
    public enum AdPosition
    {
        Bottom
    }
}
