/*
 * Wraps Google Mobile Ads interstitial, rewarded video and banner ads behind show and load calls.
 * Init initializes the SDK, subscribes to each ad's events and preloads the interstitial and
 * banner; the rewarded ad loads only on demand. Callers pass one-shot Actions that are stored in
 * fields, then invoked and cleared by the matching SDK event handler, so a later call replaces any
 * callback still pending. Interstitial failures and closes schedule a reload after a short wait,
 * bounded by an attempt counter that a successful load resets.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections;
using UnityEngine;

public class AdSystem : MonoBehaviourSingleton<AdSystem> 
{	
    #region Constants
    /// <summary>
    /// LoadInterstitialAd increments the counter before comparing, so a chain starting from zero
    /// makes at most four requests: counts 1 to 4 load, and count 5 returns.
    /// </summary>
    const int MaxAdReloadAttempts = 5;
	const float ReloadWaitingTime = 0.5f;
	#endregion

	#region Non public members
	Game controller;
	
	InterstitialAd interstitialAd;
    Action onInterstitialAdLoaded;
    int interstitialAdReloadAttempCount;
    Coroutine interstitialReloadRoutine;

	RewardBasedVideoAd rewardBasedVideoAd;
    Action onRewardBasedVideoAdLoaded;
    Action onRewardBasedAdFailedToLoad;
	Action onRewardedVideoCompleted;
	Action onRewardedVideoHidden;

    BannerView bannerView;
	Action onBannerAdLoaded;
    bool isBannerViewLoaded;
	#endregion

	#region Public methods
	public void Init(string id)
	{		
		MobileAds.Initialize(id);

		interstitialAd = new InterstitialAd(SingletonScriptableObject<Config>.Instance.AdSystemInterstitialID);
        interstitialAd.OnAdLoaded += OnInstertitialAdLoaded;
		interstitialAd.OnAdFailedToLoad += OnInstertitialAdFailedToLoad;
		interstitialAd.OnAdClosed += OnInterstitialAdClosed;
		LoadInterstitialAd();

		rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		rewardBasedVideoAd.OnAdLoaded += OnRewardBasedAdLoaded;
		rewardBasedVideoAd.OnAdFailedToLoad += OnRewardBasedAdFailedToLoad;
		rewardBasedVideoAd.OnAdRewarded += OnRewardBasedAdRewarded;
		rewardBasedVideoAd.OnAdClosed += OnRewardBasedAdClosed;

		bannerView = new BannerView(SingletonScriptableObject<Config>.Instance.AdSystemBannerID, AdSize.Banner, AdPosition.Bottom);
		bannerView.OnAdLoaded += OnBannerViewAdLoaded;   
		LoadBannerAd();
	}

	public void ShowBanner()
	{
		// Only OnBannerViewAdLoaded marks the banner as loaded, so until then a show request
		// starts another load instead, and the banner stays hidden when that load completes.
		if(isBannerViewLoaded)
		{
			bannerView.Show();
		}
		else
		{
			LoadBannerAd();
		}
	}

	public void HideBanner()
	{
		bannerView.Hide();
	}

	public void ShowInterstitialVideo()
	{
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
        else
        {
            // Any pending retry is stopped and the counter reset, so this request starts a fresh
            // attempt chain; the stored callback then shows the ad once a load succeeds.
            if (interstitialReloadRoutine != null)
                StopCoroutine(interstitialReloadRoutine);
            interstitialAdReloadAttempCount = 0;
            LoadInterstitialAd();
            onInterstitialAdLoaded = ShowInterstitialVideo;
        }        
    }   

    public void LoadRewardedBasedAd(Action onRewardBasedVideoAdLoaded, Action onRewardBasedAdFailedToLoad = null)
	{
        // The callbacks passed here replace earlier ones, and the failure callback defaults to
        // null, which drops any previously stored one.
        this.onRewardBasedVideoAdLoaded = onRewardBasedVideoAdLoaded;
        this.onRewardBasedAdFailedToLoad = onRewardBasedAdFailedToLoad;
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        AdRequest adRequest;
        if (string.IsNullOrEmpty(SingletonScriptableObject<Config>.Instance.adSystemTestDeviceID))
        {
            adRequest = new AdRequest.Builder().Build();
        }
        else
        {
            adRequest = new AdRequest.Builder().AddTestDevice(SingletonScriptableObject<Config>.Instance.adSystemTestDeviceID).Build();
        }
        rewardBasedVideoAd.LoadAd(adRequest, SingletonScriptableObject<Config>.Instance.AdSystemRewardedID);
    }

    public void ShowRewardedVideo(Action onRewardedVideoCompleted, Action onRewardedVideoHidden = null)
    {
        this.onRewardedVideoCompleted = onRewardedVideoCompleted;
        this.onRewardedVideoHidden = onRewardedVideoHidden;
        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
        }
		else
		{
            // When no rewarded ad is ready, the ad's own Show becomes the load callback, so it
            // plays as soon as loading finishes; the completion and hidden callbacks stored above
            // still apply.
            LoadRewardedBasedAd(rewardBasedVideoAd.Show);
        }        
    }
	#endregion

	#region Non public methods
	void LoadBannerAd()
	{		
		AdRequest adRequest = new AdRequest.Builder().AddTestDevice(SingletonScriptableObject<Config>.Instance.adSystemTestDeviceID).Build();
		bannerView.LoadAd(adRequest);
	}

	void OnBannerViewAdLoaded(object sender, EventArgs args)
	{
		// Hidden right after loading, so the banner appears only through ShowBanner.
		bannerView.Hide();
		isBannerViewLoaded = true;
		if (onBannerAdLoaded != null)
		{
			onBannerAdLoaded();
		}		
        onBannerAdLoaded = null;
    }

    void LoadInterstitialAd()
    {
        interstitialAdReloadAttempCount += 1;
        if (interstitialAdReloadAttempCount >= MaxAdReloadAttempts)
        {
            return;
        }
        AdRequest adRequest;
        if (string.IsNullOrEmpty(SingletonScriptableObject<Config>.Instance.adSystemTestDeviceID))
        {
            adRequest = new AdRequest.Builder().Build();
        }
        else
        {
            adRequest = new AdRequest.Builder().AddTestDevice(SingletonScriptableObject<Config>.Instance.adSystemTestDeviceID).Build();
        }

        interstitialAd.LoadAd(adRequest);
    }

    void OnInstertitialAdLoaded(object sender, EventArgs args)
    {
		if(onInterstitialAdLoaded != null)
		{
			onInterstitialAdLoaded();
		}
		onInterstitialAdLoaded = null;
		Debug.LogWarning("OnInstertitialAdLoaded");
		// A successful load ends the attempt chain, so later failures or a close get the full
		// retry budget again.
		interstitialAdReloadAttempCount = 0;
    }

	void OnInstertitialAdFailedToLoad(object sender, EventArgs args)
	{
		Debug.LogWarning(args.ToString());
		Debug.LogWarning("OnInstertitialAdFailedToLoad");
		interstitialReloadRoutine = StartCoroutine(WaitForInterstitialReloadRoutine());
	}

    void OnInterstitialAdClosed(object sender, EventArgs args)
    {
        Debug.LogWarning(args.ToString());
        // Closing the ad queues the next load after ReloadWaitingTime, so another interstitial is
        // ready for the next show.
        interstitialReloadRoutine = StartCoroutine(WaitForInterstitialReloadRoutine());
    }

    IEnumerator WaitForInterstitialReloadRoutine()
    {
        yield return new WaitForSeconds(ReloadWaitingTime);
        LoadInterstitialAd();
    }
    
	void OnRewardBasedAdLoaded(object sender, EventArgs args)
    {        
		if (onRewardBasedVideoAdLoaded != null)
		{
			onRewardBasedVideoAdLoaded();
		}		
        onRewardBasedVideoAdLoaded = null;
    }

    void OnRewardBasedAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.LogWarning(args.Message);
        if (onRewardBasedAdFailedToLoad != null)
        {
            onRewardBasedAdFailedToLoad();
        }
        onRewardBasedAdFailedToLoad = null;
    }

    void OnRewardBasedAdRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        if(onRewardedVideoCompleted != null)
        {
			// The completion callback runs from a coroutine after a 0.1 second wait rather than
			// directly inside the SDK event.
			StartCoroutine(OnRewardedVideoCompletedRoutine());
        }
    }

    void OnRewardBasedAdClosed(object sender, EventArgs args)
    {
		if(onRewardedVideoHidden != null)
		{
			onRewardedVideoHidden();
		}
		onRewardedVideoHidden = null;
    }

	IEnumerator OnRewardedVideoCompletedRoutine()
	{       
		yield return new WaitForSeconds(0.1f);
        onRewardedVideoCompleted();
		onRewardedVideoCompleted = null;
	}
    #endregion
}
