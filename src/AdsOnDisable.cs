/*
 * When this component is disabled, it asks AdsManager to show the inspector-chosen interstitial
 * first and then the banner.
 */
using UnityEngine;
using Z;

public class AdsOnDisable: MonoBehaviour 
{
    [SerializeField]
     public InterstitialAds _InterstitialAds;


    [SerializeField]
     public BannerAds _BannerAds;

	void OnDisable()
	{
		AdsManager.Instance.ShowInterstitailAd(_InterstitialAds);
		AdsManager.Instance.ShowBannerAd(_BannerAds);

	}

 
}
