// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdRequest: the options of one ad load.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>The options of one ad load, made with <see cref="Builder"/>.</summary>
    public class AdRequest
    {
        /// <summary>Devices that get test ads.</summary>
        public List<string> TestDevices { get; private set; }

        AdRequest(List<string> testDevices)
        {
            TestDevices = testDevices;
        }

        /// <summary>Builds an <see cref="AdRequest"/>.</summary>
        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(testDevices));
            }
        }
    }
}
