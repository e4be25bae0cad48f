using System;
using System.Collections.Generic;

/// <summary>
/// The titles the more-games panel shows.
/// </summary>
[Serializable]
public class MoreGamesPanelData
{
    public List<PromoTitleData> titlesData = new List<PromoTitleData>();
}
