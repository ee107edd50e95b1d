/*
 * Public parameterless methods that forward to the shared AdsManager instance, each showing one
 * kind of ad or showing or hiding the banner. This makes them usable as targets for Unity UI
 * events.
 */
using UnityEngine;
using Z;

public class AdsOnClick : MonoBehaviour 
{
 
	public void admobIntersitial()
	{
		AdsManager.Instance.ShowAdmobInterstitial();

	}
	
	public void GeneralIntersitial()
	{
		// Alternates between the two interstitial slots on successive calls.
		AdsManager.Instance.ShowInterstitial();

	}

	public void ShowUnityWithAdmob()
	{
		AdsManager.Instance.ShowUnityWithAdmob();

	}

	
	public void ShowInterstitial1()
	{
		AdsManager.Instance.ShowInterstitial1();

	}
	public void ShowInterstitial2()
	{
		AdsManager.Instance.ShowInterstitial2();

	}

	public void ShowRewardedVIdeo()
	{
		AdsManager.Instance.RewardedAdsManager.ShowRewardedVideo();

	}

	
	public void toggleBanner()
	{
		 
	}

	public void ShowBanner()
	{
		AdsManager.Instance.ShowBanner(true);

	}
	
	public void HideBanner()
	{
		AdsManager.Instance.ShowBanner(false);

	}

 
}
