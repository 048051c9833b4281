/*
 * Provides public methods that each show one ad format from AdMob, ironSource, AppLovin, Unity Ads
 * or Chartboost. Most of them first ask the network whether an ad is ready and do nothing if it is
 * not. The methods share no state. The Unity rewarded path sends its result to AdCallbackHandler,
 * which only logs it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements; 
using ChartboostSDK;
public class test : MonoBehaviour
{
	public Text ext; 

    public void interadmob()
	{

		// The ad is shown only when the singleton reports a loaded interstitial.
		if (AdmobIntilization._instance.HasAdmobInterstialAvaible())
		{

			AdmobIntilization._instance.ShowInterstialAd();
		}
	}


	public void rewardAdmob()
	{
		if (AdmobIntilization._instance.HasRewardedAvaiable())
		{
			AdmobIntilization._instance.ShowRewardedAds();
		}

	
	}
	public void CallBaner()
    {
		// Unlike the other methods, this call has no availability check before it.
		AdmobIntilization._instance.ShowBanner(); 
    }
	public void callIronRewarded()
    {
		if(IronSource.Agent.isRewardedVideoAvailable())
        {
			IronSource.Agent.showRewardedVideo(); 
        }
    }
	public void CallIronInter()
    {
		if (IronSource.Agent.isInterstitialReady())
		{
			IronSource.Agent.showInterstitial();
		}
    }



	public void CallApplovinInt()
    {
		if(AppLovin.HasPreloadedInterstitial(null))
        {
			AppLovin.ShowInterstitial();
        }
    }
	public void CallApplovinRew()
    {
		if (AppLovin.IsIncentInterstitialReady(null))
		{
			AppLovin.ShowRewardedInterstitial();
		}
    }


	public void unityAds()
    {
		// Without a placement id, both the readiness check and Show use the default placement.
		if(Advertisement.IsReady())
        {
			Advertisement.Show();
        }
    }
	public void unityReard()
    {
		if (Advertisement.IsReady("rewardedVideo"))
		{
			// The handler gets a Finished, Skipped or Failed result when the ad closes.
			var options = new ShowOptions { resultCallback = AdCallbackHandler };
			Advertisement.Show("rewardedVideo", options);
		}
	}


	public void interCB()
    {
		if (ChartboostSDK.Chartboost.hasInterstitial(CBLocation.MainMenuStart))
		{
			ChartboostSDK.Chartboost.showInterstitial(CBLocation.MainMenuStart);
		}
		else
        {
			// When no ad is cached, this requests one for the same location, so that a later call
			// can show it.
			ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
        }
    }
	public void VideoCB()
    {
    }


	private void AdCallbackHandler(ShowResult result)
	{
		// Each outcome is only logged, and no other state changes here.
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("Ad Finished. Rewarding player...");
				break;
			case ShowResult.Skipped:
				Debug.Log("Ad Skipped");
				break;
			case ShowResult.Failed:
				Debug.Log("Ad failed");
				break;

		}
	}

}
