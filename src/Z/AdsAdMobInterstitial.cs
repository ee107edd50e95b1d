/*
 * Manages an AdMob interstitial. Init creates the InterstitialAd for the platform id, attaches
 * handlers and requests the first ad. isLoaded, set by HandleAdLoaded, lets ShowAd display the ad;
 * otherwise ShowAd, like LoadAd, falls back to requestInterstitial. Closing the ad clears isLoaded
 * and requests a replacement at once. A failed load or leaving the app only clears the flags, so
 * the next LoadAd or ShowAd makes the request.
 */
using UnityEngine;

using Z;
using GoogleMobileAds.Api;

namespace Z
{
    public class AdsAdMobInterstitial : AdsBehaviour
	{
        private InterstitialAd interstitial;
        


        bool instantiated;
        /// <summary>
        /// True from a completed load until the ad closes or the user leaves the app through it.
        /// </summary>
        bool isLoaded;
        /// <summary>
        /// True from a LoadAd call until the loaded or failed event for it arrives.
        /// </summary>
        bool isLoadingInProgress;
        
        // Constructor for basic parameters
        public AdsAdMobInterstitial(string _idAndroid, string _IdIOS, bool _testMode )
        {
            Debug.Log("[AdsAdMobInterstitial] Constructor with parameters Called ");
            Configure(_idAndroid, _IdIOS, _testMode);
        }

        public override void Configure(string _idAndroid, string _IdIOS, bool _testMode)
        {
            base.Configure(_idAndroid,_IdIOS,_testMode);
            Debug.Log(string.Format("[AdsAdMobInterstitial] Configure({0}, {1}, {2}) ",_idAndroid,_IdIOS,_testMode));
        }


        protected override void Init()
        {

            base.Init();

            string gameIDConfig = Application.platform == RuntimePlatform.IPhonePlayer ? m_iosGameId : m_androidGameId;
 

            Debug.Log("[AdsAdMobInterstitial]-> instantiateInterstitital ()-ID:" + gameIDConfig);
			// Initialize an InterstitialAd.
            interstitial = new InterstitialAd(gameIDConfig);

            // Set before the handlers are attached and the first request made, since
            // requestInterstitial refuses to run while it is false.
            instantiated = true;

			// Register for ad events.
            interstitial.OnAdLoaded += HandleAdLoaded;
            interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
            interstitial.OnAdOpening += HandleAdOpened;
            interstitial.OnAdClosed += HandleAdClosing;
            interstitial.OnAdClosed += HandleAdClosed;
            interstitial.OnAdLeavingApplication += HandleAdLeftApplication;

            requestInterstitial();
			
        }

        /// <summary>
        /// Does nothing while an ad is already loaded or before Init. It does not check
        /// isLoadingInProgress, so a call while a load is pending sends another request.
        /// </summary>
        public void requestInterstitial()
        {
            if (isLoaded)
            {
                return;
            }

            if (!instantiated)
            {

                Debug.Log("[AdsAdMobInterstitial]-> requestInterstitial () - error not instansiated");
                return;
            }
            Debug.Log("[AdsAdMobInterstitial]-> requestInterstitial ()");

           // Create an empty ad request.
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")  // Simulator.
                .AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
                .Build();


             // Load the interstitial with the request.
            interstitial.LoadAd(request);
            isLoadingInProgress = true;
            
        }

        public override void LoadAd()
        {
            base.LoadAd();
            
            // Before Init, interstitial is null and no request is made.
            if (interstitial != null)
            requestInterstitial();
        }
        
        public override void ShowAd()
        {
            base.ShowAd();

            // After HandleAdLoaded, isLoaded is true and isLoadingInProgress false, so the ad
            // shows. Before that, the call requests a load instead, and the caller must call
            // ShowAd again once the ad arrives.
            if (isLoaded && !isLoadingInProgress)
            {
				interstitial.Show();
            }
			else
			{
				requestInterstitial();	
			}
        }
        
        public override void HideAd()
        {
            base.HideAd();
        }
        public override bool isAdReady()
        {
            return isLoaded;
        }

        public void HandleAdLoaded(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdLoaded event received.");
            isLoaded = true;
            isLoadingInProgress = false;
        }

        public void HandleAdFailedToLoad(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdFailedToLoad event received.");
            isLoaded = false;
            isLoadingInProgress = false;
        }

        public void HandleAdOpened(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdOpened event received.");
        }

        /// <summary>
        /// Runs before HandleAdClosed because it was attached to OnAdClosed first. Clearing
        /// isLoaded before requestInterstitial is what lets the replacement request past its early
        /// return.
        /// </summary>
        public void HandleAdClosing(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdClosing event received.");
            isLoaded = false;
            requestInterstitial();
        }

        public void HandleAdClosed(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdClosed event received.");
            // By now HandleAdClosing has already cleared the flag and started the next load.
            isLoaded = false;
        }

        public void HandleAdLeftApplication(object sender, System.EventArgs args)
        {
            Debug.Log("[AdsAdMobInterstitial]->HandleAdLeftApplication event received.");
            // No new request is made here; the next LoadAd or ShowAd fetches one.
            isLoaded = false;
        }
		
		/// <summary>
		/// Detaches the handlers and destroys the native interstitial; assumes Init has created it.
		/// </summary>
		private void OnDestroy()
        {

            interstitial.OnAdLoaded -= HandleAdLoaded;
            interstitial.OnAdFailedToLoad -= HandleAdFailedToLoad;
            interstitial.OnAdOpening -= HandleAdOpened;
            interstitial.OnAdClosed -= HandleAdClosing;
            interstitial.OnAdClosed -= HandleAdClosed;
            interstitial.OnAdLeavingApplication -= HandleAdLeftApplication;
            interstitial.Destroy();
        }
    }
}
