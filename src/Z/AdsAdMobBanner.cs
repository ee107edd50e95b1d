/*
 * Shows an AdMob smart banner at the top of the screen and keeps its visibility in step with the
 * caller's latest ShowAd or HideAd. Init picks the platform id, creates the BannerView, attaches
 * handlers and starts the first load. shouldShow remembers the last request, so HandleAdLoaded can
 * show or hide a banner that finishes loading later. adLoaded tells ShowAd whether to show now or
 * request again.
 */
using UnityEngine;

using Z;
using GoogleMobileAds.Api;

namespace Z
{
	public class AdsAdMobBanner : AdsBehaviour
	{


		[SerializeField]
		private BannerView bannerView;

        /// <summary>
        /// Set once Init has created bannerView; ShowAd returns early before that.
        /// </summary>
        bool instantiated;
        bool adLoaded;
        /// <summary>
        /// The most recent ShowAd or HideAd call, applied whenever a load completes.
        /// </summary>
        bool shouldShow;

        // Constructor for basic parameters
        public AdsAdMobBanner(string _idAndroid, string _IdIOS, bool _testMode )
        {
            
            Debug.Log("[AdsAdMobBanner] Constructor with parameters Called ");
            Configure(_idAndroid, _IdIOS, _testMode);
        }

        public override void Configure(string _idAndroid, string _IdIOS, bool _testMode)
        {
            
            base.Configure(_idAndroid,_IdIOS,_testMode);
            Debug.Log(string.Format("[AdsAdMobBanner] Configure({0}, {1}, {2}) ",_idAndroid,_IdIOS,_testMode));
        }

		protected override void Init () {

            base.Init();
				
            string gameIDConfig = Application.platform == RuntimePlatform.IPhonePlayer ? m_iosGameId : m_androidGameId;
        
				
			bannerView = new BannerView (gameIDConfig, AdSize.SmartBanner, AdPosition.Top);
			print ("[AdmobBanner]-> InstentiateBanner ()-- ID:" + gameIDConfig);


			// Register for ad events.
			bannerView.OnAdLoaded += HandleAdLoaded;
			bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
			bannerView.OnAdOpening += HandleAdOpened;
			// Both this and the next handler are attached to OnAdClosed and run in this order;
			// each only logs.
			bannerView.OnAdClosed += HandleAdClosing;
			bannerView.OnAdClosed += HandleAdClosed;
			bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

			loadBannerReq ();
            instantiated = true;
		}

        public override void LoadAd()
        {
            base.LoadAd();
        }
        public override void ShowAd()
        {
            base.ShowAd();
            // Set before the instantiated check, so a ShowAd made before Init still takes effect:
            // Init's load ends in HandleAdLoaded, which then shows the banner.
            shouldShow = true;

            if (!instantiated)
            {

                print("[AdmobBanner]-> show () - error not instansiated");
                return;
            }
            print("[AdmobBanner]-> show ()");
            if (adLoaded)
            {
                bannerView.Show();
            }
            else
            {   
                print("[AdmobBanner]-> show () - creating request again");

                // When this load succeeds, HandleAdLoaded shows the banner because shouldShow is
                // now true; a failure leaves adLoaded false so the next ShowAd tries again.
                loadBannerReq();
            }

            
        }
        
        public override void HideAd()
        {
            base.HideAd();
            print("[AdmobBanner]-> hide ()");
            shouldShow = false;

            // Calls bannerView directly, so it assumes Init has run.
            bannerView.Hide();
        }
        public override bool isAdReady()
        {
            // Becomes true on the first successful load and false again only after a failed one.
            return adLoaded;
        }


        // ########################### HELPER FUNCTIONS ##########################

        private void loadBannerReq() {

			print ("[AdmobBanner]-> loadBannerReq ()");


            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")  // Simulator.
                .AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
                .Build();


            // Load the banner with the request.
            bannerView.LoadAd(request);
            

        }
        
        public void HandleAdLoaded(object sender, System.EventArgs args)
		{
            print("HandleAdLoaded event received.");
            // A banner that loads while hidden is hidden straight away; for example, HideAd
            // followed by a completed load keeps it off screen.
            adLoaded = true;
			if(shouldShow)
			    bannerView.Show();
			else
				bannerView.Hide();
		}
		
		public void HandleAdFailedToLoad(object sender, System.EventArgs args)
		{
			print("[AdsAdMobBanner]HandleAdFailedToLoad event received." + args.ToString());
            adLoaded = false;
        }
		
		public void HandleAdOpened(object sender, System.EventArgs args)
		{
			print("[AdsAdMobBanner]HandleAdOpened event received.");
		}
		
		public void HandleAdClosing(object sender, System.EventArgs args)
		{
			print("[AdsAdMobBanner]HandleAdClosing event received.");
		}
		
		public void HandleAdClosed(object sender, System.EventArgs args)
		{
			print("[AdsAdMobBanner]HandleAdClosed event received.");
		}
		
		public void HandleAdLeftApplication(object sender, System.EventArgs args)
		{
			print("[AdsAdMobBanner]HandleAdLeftApplication event received.");
		}

		/// <summary>
		/// Detaches the same handlers Init attached, then destroys the native banner view.
		/// </summary>
		private void OnDestroy() {
            bannerView.OnAdLoaded -= HandleAdLoaded;
            bannerView.OnAdFailedToLoad -= HandleAdFailedToLoad;
            bannerView.OnAdOpening -= HandleAdOpened;
            bannerView.OnAdClosed -= HandleAdClosing;
            bannerView.OnAdClosed -= HandleAdClosed;
            bannerView.OnAdLeavingApplication -= HandleAdLeftApplication;
            bannerView.Destroy ();
		}
	}
}
