/*
 * Keeps one interstitial and one rewarded ad loading from Start on, and each Show call replaces
 * the shown ad with a new one and loads it. Callers reach the component through the static
 * _instance set in Awake and ask HasAdmobInterstialAvaible or HasRewardedAvaiable before showing,
 * since both ad fields stay null until Start runs.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads AdMob's interstitial and rewarded ads at start and shows them on request; each show loads
/// the next one.
/// </summary>
public class AdmobIntilization : MonoBehaviour
{
    public static AdmobIntilization _instance;

    public string interstitialId;
    public string rewardedId;
    public string bannerId;

    InterstitialAd interstitial;
    RewardedAd rewarded;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        RequestInterstitial();
        RequestRewarded();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest());
    }

    void RequestRewarded()
    {
        rewarded = new RewardedAd(rewardedId);
        rewarded.LoadAd(new AdRequest());
    }

    public bool HasAdmobInterstialAvaible()
    {
        return interstitial != null && interstitial.IsLoaded();
    }

    public void ShowInterstialAd()
    {
        interstitial.Show();
        RequestInterstitial();
    }

    public bool HasRewardedAvaiable()
    {
        return rewarded != null && rewarded.IsLoaded();
    }

    public void ShowRewardedAds()
    {
        rewarded.Show();
        RequestRewarded();
    }

    public void ShowBanner()
    {
        // A new bottom banner is built and loaded on every call.
        new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom).LoadAd(new AdRequest());
    }
}
