// Stand-in for the Google Mobile Ads Unity plugin and its AppLovin mediation (not the ad service):
// no ad is fetched. A load succeeds unless the ad unit id is empty; every event arrives on a later
// frame, as the plugin's do; what the scripts asked is kept here for a test to read.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }

        public static void Initialize(string appId)
        {
            AppId = appId;
        }
    }

    public class AdRequest
    {
        public readonly List<string> TestDevices = new List<string>();
        public readonly List<string> Keywords = new List<string>();

        public class Builder
        {
            readonly AdRequest _request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                _request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                _request.Keywords.Add(keyword);
                return this;
            }

            public AdRequest Build()
            {
                return _request;
            }
        }
    }

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Top
    }

    /// <summary>What the three formats share: their events, a load, and a show that uses the loaded ad up.</summary>
    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdOpening, OnAdClosed, OnAdLeavingApplication;

        public string AdUnitId { get; protected set; }
        public bool IsLoaded { get; private set; }
        public int Requests { get; private set; }
        public int Shows { get; private set; }

        protected void Load()
        {
            string adUnitId = AdUnitId;
            Requests++;
            Engine.Later(() =>
            {
                IsLoaded = !string.IsNullOrEmpty(adUnitId);
                Raise(IsLoaded ? OnAdLoaded : OnAdFailedToLoad);
            });
        }

        /// <summary>Opens the loaded ad on the next frame, plays it, and closes it as a player would.</summary>
        protected void Present(Action playing)
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Shows++;
            Engine.Later(() =>
            {
                Raise(OnAdOpening);
                playing?.Invoke();
                Raise(OnAdClosed);
            });
        }

        protected void LeaveApplication()
        {
            Raise(OnAdLeavingApplication);
        }

        protected void Raise(EventHandler<EventArgs> handler)
        {
            handler?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public static readonly List<BannerView> Made = new List<BannerView>();

        public bool IsVisible { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
            Made.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }

        public void Destroy()
        {
            IsVisible = false;
        }
    }

    public class InterstitialAd : Ad
    {
        public static readonly List<InterstitialAd> Made = new List<InterstitialAd>();

        public InterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
            Made.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            Present(null);
        }

        public void Destroy()
        {
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted, OnAdRewarded;

        /// <summary>Set by a test: the player leaves the app during the video instead of watching it.</summary>
        public bool PlayerLeaves;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdUnitId = adUnitId;
            Load();
        }

        public void Show()
        {
            Present(() =>
            {
                Raise(OnAdStarted);
                if (PlayerLeaves)
                    LeaveApplication();
                else
                    Raise(OnAdRewarded);
            });
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public static class AppLovin
    {
        public static bool IsInitialized { get; private set; }
        public static bool HasUserConsent { get; private set; }
        public static bool IsAgeRestrictedUser { get; private set; }

        public static void Initialize()
        {
            IsInitialized = true;
        }

        public static void SetHasUserConsent(bool hasUserConsent)
        {
            HasUserConsent = hasUserConsent;
        }

        public static void SetIsAgeRestrictedUser(bool isAgeRestrictedUser)
        {
            IsAgeRestrictedUser = isAgeRestrictedUser;
        }
    }
}
