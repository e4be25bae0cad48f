using System;

/// <summary>
/// The publisher's data from the server's title data: store and mail links, the rate-us
/// reminder and the titles of the more-games panel.
/// </summary>
[Serializable]
public class PublisherData
{
    public string storeURL;
    public string mailUsURL;
    public RateUsPanelData rateUsPanelData = new RateUsPanelData();
    public MoreGamesPanelData moreGamesPanelData = new MoreGamesPanelData();
}
