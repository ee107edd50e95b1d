/*
 * In Awake, initializes Mobile Ads with the ZSettings app id, then AppLovin, marking users
 * consenting and age-restricted.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.AppLovin;
using Z;

using UnityEngine;

public class AdsEarlyInitilizations : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		MobileAds.Initialize(Z.ZSettings.Instance.Admob_App_Id);
        AppLovin.Initialize();

        AppLovin.SetHasUserConsent(true);
        AppLovin.SetIsAgeRestrictedUser(true);
    }
	
}
