/*
 * Central ad controller reached through AdsManager.Instance. On Init it adds a
 * RewardedVideoManager and reads the saved ads-enabled flag from PlayerPrefs. If ads are on, it
 * adds one AdMob banner and two AdMob interstitial components to its own GameObject, configures
 * them, and shows the banner. The public show methods check _adsEnabled and route to those
 * components, either immediately or after a real-time wait in a coroutine. Two flags coordinate
 * the delayed paths: one keeps only one delayed interstitial pending at a time, and the other lets
 * a later hide request cancel a pending banner show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Z
{
    public class AdsManager : Singleton<AdsManager>
    {
     
        private bool _showingAd; 
     
        private AdsAdMobBanner _AdmobBannerAd;
        /// <summary>
        /// Two separate interstitial components, configured with different unit ids from ZSettings;
        /// ShowInterstitial alternates between them.
        /// </summary>
        private AdsAdMobInterstitial _AdmobInterstitailAds_1;
        private AdsAdMobInterstitial _AdmobInterstitailAds_2;

        private RewardedVideoManager _rewardedVideoManager;

        /// <summary>
        /// Toggle for ShowInterstitial: true means the next call uses slot 1.
        /// </summary>
        private bool _showInterstitial = true;
        private bool _adsEnabled = true;
        /// <summary>
        /// Seconds of real time that ShowAdMobIntersteialWithDelay waits before showing slot 1.
        /// </summary>
        private float _adDelayTime = 1.25f;

        /// <summary>
        /// Cleared when a delayed interstitial is scheduled and set again only after it fires, so
        /// requests made in between are dropped.
        /// </summary>
        bool shouldShowInterstitialWithDelay = true;
        /// <summary>
        /// Read by ShowingBannerAdWithDelay after its wait; a hide request in the meantime clears
        /// it and cancels the pending show.
        /// </summary>
        bool shouldShowBannerWithDelay = true;

        private bool shouldshownativewithdelay = true;

        public RewardedVideoManager RewardedAdsManager { get { return _rewardedVideoManager; } }
        /// <summary>
        /// Saving writes the value immediately to PlayerPrefs as "True" or "False", which Init
        /// reads back with bool.Parse. Switching ads on makes the banner and interstitials that Init
        /// left out.
        /// </summary>
        public bool EnableAds { get { return _adsEnabled; } set { _adsEnabled = value; PlayerPrefs.SetString("_adsEnabled", _adsEnabled.ToString()); PlayerPrefs.Save();
                // The !_AdmobBannerAd check keeps a repeated enable from adding duplicate
                // components. Turning ads off removes nothing, but every show or hide call passes
                // an _adsEnabled check.
                if (_adsEnabled && !_AdmobBannerAd) { gameObject.AddComponent<AdsEarlyInitilizations>(); InitilizeBanner(); InitilizeInterstitial(); } } }
        protected AdsManager() { }

        protected override void Init()
        {
            base.Init();
            // Rewarded videos are set up before the enabled check, so they exist even when the
            // other ads are disabled.
            StartRewardedAds();

            // Defaults to enabled on first run; bool.Parse reads back the "True" or "False" string
            // that EnableAds writes.
            _adsEnabled=bool.Parse( PlayerPrefs.GetString("_adsEnabled",bool.TrueString) );
            // With ads disabled the banner and interstitial components are made only when
            // EnableAds switches them back on.
            if(!_adsEnabled) return;


            gameObject.AddComponent<AdsEarlyInitilizations>();

            InitilizeBanner();
            InitilizeInterstitial();
         

            // Needs _AdmobBannerAd, which InitilizeBanner has just created.
            ShowBanner(true);
        }

        void InitilizeBanner()
        {
            bool enableTestMode = false;
            // Test mode is on only in the Windows editor; other editors and device builds pass
            // false.
            if (Application.platform == RuntimePlatform.WindowsEditor)
                enableTestMode = true;

            _AdmobBannerAd = gameObject.AddComponent<AdsAdMobBanner>();

            _AdmobBannerAd.Configure( ZSettings.Instance.GetBannerId_Android() , ZSettings.Instance.GetBannerId_iOS(),  enableTestMode);
        }

        void InitilizeInterstitial()
        {

            bool enableTestMode = false;
            if (Application.platform == RuntimePlatform.WindowsEditor)
                enableTestMode = true;
            _AdmobInterstitailAds_1 = gameObject.AddComponent<AdsAdMobInterstitial>();

            _AdmobInterstitailAds_1.Configure(ZSettings.Instance.GetInterstitialId_Android() , ZSettings.Instance.GetInterstitialId_iOS() , enableTestMode);



            _AdmobInterstitailAds_2 = gameObject.AddComponent<AdsAdMobInterstitial>();

            _AdmobInterstitailAds_2.Configure(ZSettings.Instance.GetInterstitialId_2_Android(), ZSettings.Instance.GetInterstitialId_2_iOS(), enableTestMode);

        }


        void InitilizeAnalytics()
        {

        }

        void StartRewardedAds()
        {
            _rewardedVideoManager=gameObject.AddComponent<RewardedVideoManager>();
        }

        void Start()
        {
         
         
        }

        void RemoveAds()
        {
            if (_AdmobBannerAd)
                Destroy(_AdmobBannerAd);
             
        }

        private void ShowAdMobBanner(bool m_show)
        {
            if (m_show)
                _AdmobBannerAd.ShowAd();
            else
                _AdmobBannerAd.HideAd();
        }

        /// <summary>
        /// Showing and hiding both go through isAdReady; when that reports false, the call only
        /// prints a message. _AdmobBannerAd must exist whenever ads are enabled, which Init or
        /// EnableAds arranges.
        /// </summary>
        public void ShowBanner(bool m_show)
        {
            if (_adsEnabled)
            {
                if (_AdmobBannerAd.isAdReady())
                {
                    ShowAdMobBanner(m_show);

                }

                else
                {
                    print("Admob banner not avaible!");
                }
            }

        }

        public void ShowInterstitial2()
        {
            if (_adsEnabled)
            {
                // If slot 2 is not ready, nothing happens and nothing is logged; ShowInterstitial1
                // behaves the same for slot 1.
                if (_AdmobInterstitailAds_2.isAdReady())
                {
                    _AdmobInterstitailAds_2.ShowAd();

                }
            }

        }
        public void ShowInterstitial1()
        {
            if (_adsEnabled)
            {
                if (_AdmobInterstitailAds_1.isAdReady())
                {
                    _AdmobInterstitailAds_1.ShowAd();

                }
            }

        }

        public void ShowInterstitial()
        {
            if (_adsEnabled)
            {
                // Starting from true, calls go to slot 1, 2, 1, 2. The flag flips even when the
                // chosen slot is not ready, so the next call still moves to the other slot.
                if (_showInterstitial)
                {
                    _showInterstitial = false;
                    ShowInterstitial1();

                }
                else
                {
                    _showInterstitial = true;
                    ShowInterstitial2();

                }
            }
        }

        public void ShowInterstitailAd(InterstitialAds m_InterstitialAds)
        {
            Debug.Log("Showing Interstiatil Ad:" + m_InterstitialAds);

            // Only Admob does anything; nil and any other value are ignored.
            switch (m_InterstitialAds)
            {
                case InterstitialAds.Admob:
                    ShowAdmobInterstitial();
                    break;
                
                case InterstitialAds.nil:
                default:
                    break;
            }

        }
        public void ShowBannerAd(BannerAds m_BannerAds)
        {
            print("Showing Banner Ad:" + m_BannerAds);

            // Admob shows the banner and Startapp leaves it unchanged. Custom, hideBanner and any
            // other value hide it and also cancel a pending delayed banner show.
            switch (m_BannerAds)
            {
                case BannerAds.Admob:
                    ShowBanner(true);
                    break;
                case BannerAds.Startapp:
                    break;
                case BannerAds.Custom:
                case BannerAds.hideBanner:
                default:
                    shouldShowBannerWithDelay = false;
                    ShowBanner(false);
                    break;
            }

        }

        //methods for showing ads
        public void ShowUnityWithAdmob()
        {
            Debug.Log("Advertisment Showing Advertisment...ShowUnityWithAdmob");
            // Unlike ShowInterstitial2, this shows slot 2 without an isAdReady check;
            // ShowAdmobInterstitial does the same for slot 1.
            if(_adsEnabled)
            _AdmobInterstitailAds_2.ShowAd();
        }
        public void ShowAdmobInterstitial()
        {
            Debug.Log("Advertisment Showing Advertisment...ShowAdmobInterstitial");

            if (_adsEnabled)
                _AdmobInterstitailAds_1.ShowAd();
        }
        public void ShowAdMobIntersteialWithDelay()
        {
            StartCoroutine(ShowAdmobInterstitalWithLoading());
        }
        private IEnumerator ShowAdmobInterstitalWithLoading()
        {
            Debug.Log("Advertisment Loading Advertisment...");


            // Uses real time, not scaled time, so the wait still ends when Time.timeScale is 0.
            // For example, called at 10.0 s since startup, the ad shows on the first frame at or
            // after 11.25 s.
            float pauseEndTime = Time.realtimeSinceStartup + _adDelayTime;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return 0;
            }
            Debug.Log("Advertisment Showing Advertisment...");

            // Checked after the wait, so disabling ads during the wait cancels the show.
            if (_adsEnabled)
                _AdmobInterstitailAds_1.ShowAd();
        }




        public void ShowInterstitailAdWithDelay(InterstitialAds m_InterstitialAds,float m_delay)
        {
            Debug.Log("Showing interstitial Ad with delay:" + m_InterstitialAds);
            if (shouldShowInterstitialWithDelay)
            {
                StartCoroutine(ShowingInterstitailAdWithDelay(m_InterstitialAds, m_delay));

            }

            // Cleared whether or not a coroutine was started; it stays false until the pending one
            // finishes.
            shouldShowInterstitialWithDelay = false;

        }
        private IEnumerator ShowingInterstitailAdWithDelay(InterstitialAds m_InterstitialAds, float m_delay)
        {


            float pauseEndTime = Time.realtimeSinceStartup + m_delay;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return 0;
            }

            ShowInterstitailAd(m_InterstitialAds);

            // Scheduling reopens only after the show attempt has been made.
            shouldShowInterstitialWithDelay = true;

        }

        public void ShowBannerAdWithDelay(BannerAds m_BannerAds, float m_delay)
        {

            Debug.Log("Showing Banner Ad with delay:" + m_BannerAds);

            // A hideBanner request clears the flag and sets no pending show; any other value sets
            // it, which also re-arms earlier shows still waiting. Example:
            // ShowBannerAdWithDelay(Admob, 0.5) followed within 0.5 s by a hideBanner request
            // means the pending Admob show is skipped.
            if (m_BannerAds != BannerAds.hideBanner)
            {
                shouldShowBannerWithDelay = true;
            }
            else
            {
                shouldShowBannerWithDelay = false;
            }

            StartCoroutine(ShowingBannerAdWithDelay(m_BannerAds, m_delay));

        }

        private IEnumerator ShowingBannerAdWithDelay(BannerAds m_BannerAds, float m_delay)
        {


            float pauseEndTime = Time.realtimeSinceStartup + m_delay;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return 0;
            }

            // The flag is read only after the wait, so the latest request made before the wait
            // ends decides the outcome.
            if (shouldShowBannerWithDelay)
            {
                ShowBannerAd(m_BannerAds);
            }

        }


    }
    

}
