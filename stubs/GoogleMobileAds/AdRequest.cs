// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdRequest: the options of one ad load.
namespace GoogleMobileAds.Api
{
    /// <summary>The options of one ad load, made with <see cref="Builder"/>; every ad here is a test ad.</summary>
    public class AdRequest
    {
        AdRequest()
        {
        }

        /// <summary>Builds an <see cref="AdRequest"/>.</summary>
        public class Builder
        {
            /// <summary>Every device gets test ads here, so the device is not kept.</summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
