/*
 * Drives the ad scripts through their buttons, their scene components and the AdsManager
 * singleton, then checks the results on the ad classes, which count each ad's requests and shows
 * and list every banner and interstitial made in BannerView.Made and InterstitialAd.Made. Each
 * test starts from the reset that EngineTest gives, creates only what it needs, and advances play
 * with Engine.Frame for one frame or Engine.Run for a span of seconds. The tests expect ads to
 * load, reload and fire their delays only as frames pass, so every asserted count depends on how
 * many frames ran between the calls.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.AppLovin;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using Z;

public class AdsTests : EngineTest
{
    /// <summary>
    /// Each call puts a new AdsOnClick on a fresh object, so no button state carries between steps.
    /// </summary>
    static AdsOnClick Buttons()
    {
        return new GameObject("AdButtons").AddComponent<AdsOnClick>();
    }

    [Test]
    public void StartUpInitialisesTheServicesMakesEveryAdAndAsksForTheBanner()
    {
        AdsManager manager = null;
        // The console is captured while Instance is first read, because that is when the manager
        // must start the services and make every ad; the banner is not loaded yet, so its
        // not-available message is printed at that point.
        string output = Output(() => manager = AdsManager.Instance);

        Assert.That(MobileAds.AppId, Is.EqualTo(ZSettings.Instance.Admob_App_Id));
        Assert.That(AppLovin.IsInitialized && AppLovin.HasUserConsent && AppLovin.IsAgeRestrictedUser);
        Assert.That(manager.RewardedAdsManager.GetComponent<AdsAdMobRewarded>(), Is.Not.Null);
        Assert.That(RewardBasedVideoAd.Instance.AdUnitId, Is.EqualTo(ZSettings.Instance.GetRewardedId_Android()));
        // Single also asserts that exactly one banner was made, and the interstitial IDs must come
        // in slot order, slot 1 first.
        Assert.That(BannerView.Made.Single().AdUnitId, Is.EqualTo(ZSettings.Instance.GetBannerId_Android()));
        Assert.That(InterstitialAd.Made.Select(ad => ad.AdUnitId),
            Is.EqualTo(new[] { ZSettings.Instance.GetInterstitialId_Android(), ZSettings.Instance.GetInterstitialId_2_Android() }));
        Assert.That(output, Does.Contain("Admob banner not avaible!"));

        // In the stub, loading a scene unloads the engine's objects, yet Instance must still
        // return the same manager afterwards.
        SceneManager.LoadScene("Env");
        Assert.That(AdsManager.Instance, Is.SameAs(manager));

        // ResetEngine drops the manager and the Made lists, and Engine.Reset puts the platform
        // back, so iPhone is set after the reset and before Instance is read again; the new
        // manager must then pick the iOS IDs.
        ResetEngine();
        Application.platform = RuntimePlatform.IPhonePlayer;
        manager = AdsManager.Instance;
        Assert.That(RewardBasedVideoAd.Instance.AdUnitId, Is.EqualTo(ZSettings.Instance.GetRewardedId_iOS()));
        Assert.That(BannerView.Made.Single().AdUnitId, Is.EqualTo(ZSettings.Instance.GetBannerId_iOS()));
        Assert.That(InterstitialAd.Made.Select(ad => ad.AdUnitId),
            Is.EqualTo(new[] { ZSettings.Instance.GetInterstitialId_iOS(), ZSettings.Instance.GetInterstitialId_2_iOS() }));
    }

    [Test]
    public void BannerButtonsShowAndHideOnlyALoadedBanner()
    {
        AdsOnClick buttons = Buttons();
        AdsManager manager = AdsManager.Instance;
        BannerView banner = BannerView.Made.Single();

        // Before any frame the banner is not loaded, so the first press only prints the message
        // and the banner stays hidden even after a frame; the press after that frame shows it.
        Assert.That(Output(buttons.ShowBanner), Does.Contain("Admob banner not avaible!"));
        Engine.Frame();
        Assert.That(banner.IsVisible, Is.False);

        buttons.ShowBanner();
        Assert.That(banner.IsVisible, Is.True);
        // toggleBanner on a visible banner must leave it visible; only HideBanner hides it.
        buttons.toggleBanner();
        Assert.That(banner.IsVisible, Is.True);
        buttons.HideBanner();
        Assert.That(banner.IsVisible, Is.False);
    }

    [Test]
    public void InterstitialButtonsShowTheirSlotsAlternateAndReloadAfterClosing()
    {
        AdsOnClick buttons = Buttons();
        // This press comes before any frame, so slot 1 is not loaded and is not shown; both slots
        // are read from Made only after the press.
        buttons.ShowInterstitial1();
        InterstitialAd slot1 = InterstitialAd.Made[0];
        InterstitialAd slot2 = InterstitialAd.Made[1];
        Engine.Frame();
        Assert.That(slot1.Shows, Is.EqualTo(0));

        buttons.admobIntersitial();
        Assert.That(slot1.Shows, Is.EqualTo(1));
        Engine.Frame();
        // After one show and one frame, slot 1 has two requests: its first load and the reload
        // after the ad closed.
        Assert.That(slot1.Requests, Is.EqualTo(2));
        Engine.Frame();

        // Slot 1 starts here with one show, and the three calls must add two shows to it and one
        // to slot 2, so they go to slot 1, slot 2 and slot 1 in turn; the 0.1 s run lets frames
        // pass before the third call.
        buttons.GeneralIntersitial();
        buttons.GeneralIntersitial();
        Engine.Run(0.1f);
        buttons.GeneralIntersitial();
        Assert.That(new[] { slot1.Shows, slot2.Shows }, Is.EqualTo(new[] { 3, 1 }));

        Engine.Run(0.1f);
        // Slot 2 goes from one show to two across these two calls, so only one of them shows it.
        buttons.ShowUnityWithAdmob();
        buttons.ShowInterstitial2();
        Assert.That(slot2.Shows, Is.EqualTo(2));

        Engine.Run(0.1f);
        // No new show after 1.2 s but one after 1.3 s, so the delay falls between the two.
        AdsManager.Instance.ShowAdMobIntersteialWithDelay();
        Engine.Run(1.2f);
        Assert.That(slot1.Shows, Is.EqualTo(3));
        Engine.Run(0.1f);
        Assert.That(slot1.Shows, Is.EqualTo(4));
    }

    [Test]
    public void SlotsThatAreNotReadyAndFailedLoadsShowNothing()
    {
        AdsOnClick buttons = Buttons();
        // Pressing a slot that is not ready asks for a load instead of showing: slot 2's requests
        // go from one to two.
        buttons.ShowInterstitial2();
        InterstitialAd slot2 = InterstitialAd.Made[1];
        Assert.That(slot2.Requests, Is.EqualTo(1));
        buttons.ShowUnityWithAdmob();
        Assert.That(slot2.Requests, Is.EqualTo(2));

        // A third interstitial is set up outside the manager, and Configure makes its ad, which is
        // therefore the last one in Made; the test expects it never to become ready, so ShowAd
        // leaves it with no show and two requests.
        AdsAdMobInterstitial failing = new GameObject("NoId").AddComponent<AdsAdMobInterstitial>();
        failing.Configure(string.Empty, string.Empty, false);
        Engine.Frame();
        Assert.That(failing.isAdReady(), Is.False);
        failing.ShowAd();
        Engine.Frame();
        Assert.That(InterstitialAd.Made.Last().Shows, Is.EqualTo(0));
        Assert.That(InterstitialAd.Made.Last().Requests, Is.EqualTo(2));
    }

    [Test]
    public void RewardedVideoPlaysAndEachOutcomeReachesTheGame()
    {
        // PlayerLeaves decides whether a video that plays is watched to the end or left; it is set
        // back later so the following steps play to the end.
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        video.PlayerLeaves = false;
        AdsOnClick buttons = Buttons();
        RewardedVideoManager videos = AdsManager.Instance.RewardedAdsManager;
        List<string> heard = new List<string>();
        videos.OnVideoStartedPlaying += provider => heard.Add("started");
        videos.OnVideoFinishedPlaying += provider => heard.Add("finished");
        videos.OnVideoSkipped += provider => heard.Add("skipped");
        videos.OnVideoFailedPlaying += provider => heard.Add("failed");
        // Baselines are taken because starting the manager may already have requested a video.
        int shows = video.Shows;
        int requests = video.Requests;

        // The first press, before any frame, only asks for a video: no show and one more request.
        buttons.ShowRewardedVIdeo();
        Assert.That(video.Shows, Is.EqualTo(shows));
        Assert.That(video.Requests, Is.EqualTo(requests + 1));
        Engine.Frame();
        buttons.ShowRewardedVIdeo();
        Engine.Frame();
        Assert.That(heard, Is.EqualTo(new[] { "started", "finished" }));

        // heard gains only started and skipped across these two presses, and PlayerLeaves is off
        // during the third press's frame, so the third press only asks for a video and the fourth
        // plays one that is skipped.
        buttons.ShowRewardedVIdeo();
        Engine.Frame();
        video.PlayerLeaves = true;
        buttons.ShowRewardedVIdeo();
        Engine.Frame();
        video.PlayerLeaves = false;
        Assert.That(heard.Skip(2), Is.EqualTo(new[] { "started", "skipped" }));

        // A second rewarded component is wired to the same manager by hand and set up so that its
        // load is expected to fail; one frame later the manager must pass the failure on to its
        // listeners.
        AdsAdMobRewarded failing = videos.gameObject.AddComponent<AdsAdMobRewarded>();
        failing._RewardedVideoManager = videos;
        failing.Configure(string.Empty, string.Empty, false);
        Engine.Frame();
        Assert.That(heard.Last(), Is.EqualTo("failed"));
    }

    [Test]
    public void ObjectsShowTheirChosenAdsWhenSwitchedOnAndOff()
    {
        AdsManager manager = AdsManager.Instance;
        Engine.Frame();
        BannerView banner = BannerView.Made.Single();
        InterstitialAd slot1 = InterstitialAd.Made[0];
        // Inactive keeps both components asleep until their fields are set, so switching the panel
        // on and off is what fires them.
        GameObject panel = Inactive("Panel");
        AdsOnEnable onEnable = panel.AddComponent<AdsOnEnable>();
        onEnable._InterstitialAds = InterstitialAds.Admob;
        onEnable._BannerAds = BannerAds.Admob;
        AdsOnDisable onDisable = panel.AddComponent<AdsOnDisable>();
        onDisable._InterstitialAds = InterstitialAds.nil;
        onDisable._BannerAds = BannerAds.Startapp;

        panel.SetActive(true);
        Assert.That(slot1.Shows, Is.EqualTo(1));
        Assert.That(banner.IsVisible, Is.True);
        // Switching off picks no interstitial and the Startapp banner, and the Admob banner must
        // stay showing.
        panel.SetActive(false);
        Assert.That(banner.IsVisible, Is.True);

        // With nil no interstitial is shown, so slot 1 stays at one show, and Custom as the banner
        // choice must hide the Admob banner.
        Engine.Run(0.1f);
        onEnable._InterstitialAds = InterstitialAds.nil;
        onEnable._BannerAds = BannerAds.Custom;
        panel.SetActive(true);
        Assert.That(slot1.Shows, Is.EqualTo(1));
        Assert.That(banner.IsVisible, Is.False);
    }

    /// <summary>
    /// Switches the object on only after setting its choices, so both delays count from that
    /// moment; by default the interstitial comes after 1 s and the banner after 0.5 s.
    /// </summary>
    static void Delayed(InterstitialAds interstitial, BannerAds banner, float interstitialDelay = 1, float bannerDelay = 0.5f)
    {
        GameObject gameObject = Inactive("Delayed");
        DelayedAdsOnEnable delayed = gameObject.AddComponent<DelayedAdsOnEnable>();
        delayed._InterstitialAds = interstitial;
        delayed._BannerAds = banner;
        delayed._InterstitalDelaydelay = interstitialDelay;
        delayed._BannerDelay = bannerDelay;
        gameObject.SetActive(true);
    }

    [Test]
    public void DelayedAdsFireOnRealTimeAndDropASecondPendingInterstitial()
    {
        AdsOnClick buttons = Buttons();
        buttons.HideBanner();
        Engine.Frame();
        BannerView banner = BannerView.Made.Single();
        InterstitialAd slot1 = InterstitialAd.Made[0];
        // With scaled time stopped, only real time can move the delays forward.
        Time.timeScale = 0;

        // Both objects ask for the banner at 0.5 s, and for an interstitial at 1 s and at 1.5 s:
        // hidden at 0.4 s, shown at 0.6 s, one show at 1.1 s and still one at 2.1 s, so the second
        // pending interstitial is dropped.
        Delayed(InterstitialAds.Admob, BannerAds.Admob);
        Delayed(InterstitialAds.Admob, BannerAds.Admob, 1.5f);
        Engine.Run(0.4f);
        Assert.That(banner.IsVisible, Is.False);
        Engine.Run(0.2f);
        Assert.That(banner.IsVisible, Is.True);
        Assert.That(slot1.Shows, Is.EqualTo(0));
        Engine.Run(0.5f);
        Assert.That(slot1.Shows, Is.EqualTo(1));
        Engine.Run(1);
        Assert.That(slot1.Shows, Is.EqualTo(1));

        // The hide is due at 0.1 s and the show at 0.5 s, yet the banner must still be hidden
        // after 1 s.
        buttons.HideBanner();
        Delayed(InterstitialAds.nil, BannerAds.Admob);
        Delayed(InterstitialAds.nil, BannerAds.hideBanner, 1, 0.1f);
        Engine.Run(1);
        Assert.That(banner.IsVisible, Is.False);
    }

    [Test]
    public void SwitchedOffAdsStayOffAfterARestartWhileRewardedVideoStillStarts()
    {
        // Engine.Reset, unlike ResetEngine, leaves PlayerPrefs alone, so the switched-off setting
        // survives the restart; the Made lists are cleared by hand, so any ad made after the
        // restart would show up in them.
        AdsManager.Instance.EnableAds = false;
        Engine.Reset();
        BannerView.Made.Clear();
        InterstitialAd.Made.Clear();

        AdsOnClick buttons = Buttons();
        buttons.ShowBanner();
        buttons.GeneralIntersitial();
        buttons.admobIntersitial();
        buttons.ShowUnityWithAdmob();
        AdsManager.Instance.ShowBannerAd(BannerAds.hideBanner);
        AdsManager.Instance.ShowAdMobIntersteialWithDelay();
        // After every banner and interstitial call and 2 s of play, no ad may have been made,
        // while the rewarded video must still load.
        Engine.Run(2);

        Assert.That(PlayerPrefs.GetString("_adsEnabled", string.Empty), Is.EqualTo("False"));
        Assert.That(BannerView.Made, Is.Empty);
        Assert.That(InterstitialAd.Made, Is.Empty);
        Assert.That(AdsManager.Instance.RewardedAdsManager.GetComponent<AdsAdMobRewarded>().IsVideoLoaded(), Is.True);
    }
}
