/*
 * When enabled, schedules the inspector-chosen interstitial and banner through AdsManager, each
 * after its own delay in real-time seconds.
 */
using UnityEngine;
using Z;

public class DelayedAdsOnEnable : MonoBehaviour 
{
    [SerializeField]
     public InterstitialAds _InterstitialAds;

    [SerializeField]
     public BannerAds _BannerAds;
    [SerializeField]
    public float _InterstitalDelaydelay = 1.0f;


    [SerializeField]
    public float _BannerDelay = 0.5f;

    

	void OnEnable()
	{
		// AdsManager drops this request if an earlier delayed interstitial is still pending.
		AdsManager.Instance.ShowInterstitailAdWithDelay(_InterstitialAds,_InterstitalDelaydelay);
		AdsManager.Instance.ShowBannerAdWithDelay(_BannerAds,_BannerDelay);

	}

 
}
