// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.Reward: the reward of a watched rewarded video.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>The reward of a watched rewarded video; the game decides what it pays.</summary>
    public class Reward : EventArgs
    {
    }
}
