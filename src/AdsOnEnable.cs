/*
 * When this component is enabled, it asks AdsManager to show the inspector-chosen interstitial
 * first and then the banner.
 */
using UnityEngine;
using Z;

public class AdsOnEnable: MonoBehaviour 
{
    [SerializeField]
    public InterstitialAds _InterstitialAds;

    [SerializeField]
    public BannerAds _BannerAds;


    void OnEnable()
	{

		AdsManager.Instance.ShowInterstitailAd(_InterstitialAds);
		AdsManager.Instance.ShowBannerAd(_BannerAds);

	}

 
}
