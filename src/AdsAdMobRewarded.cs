/*
 * Wraps the shared AdMob rewarded video singleton and reports its lifecycle to the
 * RewardedAdsBehaviour base class. Init attaches seven handlers to the singleton's events and
 * issues the first load request. HandleAdLoaded then sets VideoIsLoaded, which ShowVideo requires
 * before it shows anything. Playback start goes to VideoStartedPlaying and the reward event to
 * VideoFinishedPlaying. A failed load goes to VideoFailedPlaying and leaving the app to
 * VideoSkipped. Closing, failure and leaving all clear VideoIsLoaded, and a new load is then
 * requested only through LoadVideo.
 */
using UnityEngine;

using Z;

using GoogleMobileAds.Api;

public class AdsAdMobRewarded : RewardedAdsBehaviour
{

    /// <summary>
    /// Passes the ids and test flag straight to Configure, so the override's log runs as well.
    /// </summary>
    public AdsAdMobRewarded(string _idAndroid, string _IdIOS, bool _testMode)
    {
        Debug.Log("[AdAdMobRewarded] Constructor with parameters Called ");
        Configure(_idAndroid, _IdIOS, _testMode);
    }

    public override void Configure(string _idAndroid, string _IdIOS, bool _testMode)
    {
        base.Configure(_idAndroid, _IdIOS, _testMode);
        Debug.Log(string.Format("[AdAdMobRewarded] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
    }


    /// <summary>
    /// Holds RewardBasedVideoAd.Instance once Init has run; null until then.
    /// </summary>
    private RewardBasedVideoAd _RewardBasedVideoAd;


    // Use this for initialization
    protected override void Init()
    {


        // Get singleton reward based video ad reference.
        _RewardBasedVideoAd = RewardBasedVideoAd.Instance;

        // Register for Reward Based Video callbacks.
        _RewardBasedVideoAd.OnAdLoaded += HandleAdLoaded;
        _RewardBasedVideoAd.OnAdFailedToLoad += HandleAdFailedToLoad;
        _RewardBasedVideoAd.OnAdOpening += HandleAdOpened;
        _RewardBasedVideoAd.OnAdStarted += HandleRewardBasedVideoStarted;
        _RewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        _RewardBasedVideoAd.OnAdClosed += HandleAdClosed;
        _RewardBasedVideoAd.OnAdLeavingApplication += HandleAdLeftApplication;

        
        // The request comes after the handlers are attached, so the loaded or failed event of this
        // first load reaches this object.
        requestVideoInterstitial();

        base.Init();

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Requests only while no video is loaded, so calling it with an ad ready keeps that ad.
    /// </summary>
    public override void LoadVideo()
    {
        if (!VideoIsLoaded)
        {
            requestVideoInterstitial();
        }
    }


    private void requestVideoInterstitial()
    {

        // iPhone players use m_iosGameId; any other platform, including the editor, uses
        // m_androidGameId.
        string gameIDConfig = Application.platform == RuntimePlatform.IPhonePlayer ? m_iosGameId : m_androidGameId;

        Debug.Log("[AdAdMobRewarded]-> requestVideoInterstitial ()-ID:" + gameIDConfig);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")  // Simulator.
                .AddKeyword("unity")
                .AddTestDevice("YOUR_TEST_DEVICE_ID")  // My test device.
                .Build();

            // Load the rewarded video with the request.
            _RewardBasedVideoAd.LoadAd(request, gameIDConfig);
    }


    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("[AdAdMobRewarded]->HandleAdLoaded event received.");

        VideoIsLoaded = true;
    }

    public void HandleAdFailedToLoad(object sender, System.EventArgs args)
    {
        Debug.Log("[AdAdMobRewarded]->HandleAdFailedToLoad event received.");

        // A load failure is reported to the base class as a failed playback.
        VideoFailedPlaying();
        VideoIsLoaded = false;
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        Debug.Log("[AdAdMobRewarded]->HandleAdOpened event received.");
    }


    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        Debug.Log("[AdAdMobRewarded]->HandleRewardBasedVideoStarted event received.");
        VideoStartedPlaying();
    }


    public void HandleRewardBasedVideoRewarded(object sender, System.EventArgs args)
    {
        print("[AdAdMobRewarded]->HandleRewardBasedVideoRewarded event received.");

        // The reward event, not the close event, marks the video as finished.
        VideoFinishedPlaying();

    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        Debug.Log("[AdAdMobRewarded]->HandleAdClosed event received.");
        // Clearing the flag makes the next ShowVideo do nothing until LoadVideo has fetched
        // another ad.
        VideoIsLoaded = false;
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("[AdAdMobRewarded]->HandleAdLeftApplication event received.");
        // Leaving the app through the ad counts as skipping it.
        VideoSkipped();
        VideoIsLoaded = false;
    }


    public override void ShowVideo()
    {

        Debug.Log("Showing Unity Rewarded Video?:" + VideoIsLoaded.ToString() );
        
        // With no loaded ad the call does nothing and does not start a request.
        if (VideoIsLoaded)
        {
            
            _RewardBasedVideoAd.Show();
        }
    }
    
    
    /// <summary>
    /// Detaches every handler from the singleton so later events don't reach this object; relies on
    /// Init having set _RewardBasedVideoAd.
    /// </summary>
    void OnDestroy()
    {
        // Unsubscribe from Reward Based Video events.

        _RewardBasedVideoAd.OnAdLoaded -= HandleAdLoaded;
        _RewardBasedVideoAd.OnAdFailedToLoad -= HandleAdFailedToLoad;
        _RewardBasedVideoAd.OnAdOpening -= HandleAdOpened;
        _RewardBasedVideoAd.OnAdStarted -= HandleRewardBasedVideoStarted;
        _RewardBasedVideoAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        _RewardBasedVideoAd.OnAdClosed -= HandleAdClosed;
        _RewardBasedVideoAd.OnAdLeavingApplication -= HandleAdLeftApplication;
    }
}
