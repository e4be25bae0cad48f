/*
 * A Unity ScriptableObject asset, reached through SingletonScriptableObject<Config>.Instance, that
 * holds app-wide settings edited in the Inspector. It groups launch mode and settings, device and
 * ad network identifiers, game rules, versions, UI timings and default values for players,
 * vehicles, replays, boxes and prizes. The ad identifier properties read the Android fields.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Config", menuName = "ScriptableObject/Config", order = 1)]
public class Config : SingletonScriptableObject<Config>
{
    [Header("Configuration")]
    public LaunchMode launchMode;
    public SettingsData settingsData;
    
    [Header("App")]
    public string deviceID;
    public string publisherDataVersion;

    [Header("AdSystem")]
    public string adSystemTestDeviceID;
    [SerializeField]
    string adSystemAndroidAppID;
    [SerializeField]
    string adSystemAndroidInsterstitialID;
    [SerializeField]
    string adSystemAndroidRewardedID;
    [SerializeField]
    string adSystemAndroidBannerID;
    [SerializeField]
    string adSystemAndroidNativeBannerID;
    [SerializeField]
    string adSystemIOSAppID;
    [SerializeField]
    string adSystemIOSInsterstitialID;
    [SerializeField]
    string adSystemIOSRewardedID;
    [SerializeField]
    string adSystemIOSBannerID;
    [SerializeField]
    string adSystemIOSNativeBannerID;

    [Header("Rules")]
    public RulesData rulesData;
    public string photonVersion = "V1";
    public string catalogVersion = "V1";
    
    [Header("Constants")]
    public string guestDisplayName = "guest";
    public int displayNameRandomSuffixLength = 6;
    public float[] humanStatRange = new float[] { 0, 10 };
    public int maxLeaderboardEntries = 10;
    public int rewardedVideoWaitingSecs = 3;

    [Header("Player")]
    public string playerInitPrizeID = "PlayerInitPrize";

    [Header("Vehicle")]
    public float minSpeedForReverse = -1;
    public float vehicleResetSecs = 0.5f;

    [Header("Replay")]
    public int replayFrameRate = 8;
    public float replayLerpSpeed = 1;

    [Header("Collectable Boxes")]
    public int standardBoxesAmount = 1;
    public int goldBoxesAmount = 3;
    public int premiumBoxesAmount = 10;

    [Header("Prizes")]
    public string facebookAccountLinkPrizeID = "FacebookLoginPrize";
    public string freeCoinsPrizeID = "FreeCoinsPrize";

    [Header("UI")]
    public float mapInitIntroSecs = 1.6f;
    public int notificationSecs = 3;
    public float inGameNotificationSecs = 2;

    /// <summary>
    /// When deviceID is left null or empty, this falls back to Unity's
    /// SystemInfo.deviceUniqueIdentifier, so a value set in the asset overrides the real device id.
    /// </summary>
    public string DeviceID
    {
        get { return string.IsNullOrEmpty(deviceID) ? SystemInfo.deviceUniqueIdentifier : deviceID; }
    }

    public string AdSystemAppID
    {
        get { return adSystemAndroidAppID; }
    }

    public string AdSystemInterstitialID
    {
        get { return adSystemAndroidInsterstitialID; }
    }

    public string AdSystemRewardedID
    {
        get { return adSystemAndroidRewardedID; }
    }

    public string AdSystemBannerID
    {
        get { return adSystemAndroidBannerID; }
    }
}
