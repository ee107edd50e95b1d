using System;
using System.Collections.Generic;
using UnityEngine;
using Z;

/// <summary>
/// Holds the rewarded video providers. Each reports its loads and playback here, and the game
/// listens to the events below to give the reward.
/// </summary>
public class RewardedVideoManager : MonoBehaviour
{
    public event Action<RewardedAdsBehaviour> OnVideoStartedPlaying;
    public event Action<RewardedAdsBehaviour> OnVideoFinishedPlaying;
    public event Action<RewardedAdsBehaviour> OnVideoSkipped;
    public event Action<RewardedAdsBehaviour> OnVideoFailedPlaying;

    private readonly List<RewardedAdsBehaviour> _providers = new List<RewardedAdsBehaviour>();
    private readonly List<RewardedAdsBehaviour> _loadedProviders = new List<RewardedAdsBehaviour>();

    void Awake()
    {
        // Test mode is on only when running in the Windows editor.
        bool enableTestMode = false;
        if (Application.platform == RuntimePlatform.WindowsEditor)
            enableTestMode = true;

        // The AdMob provider is the only one added; it gets this manager before Configure so it
        // can report its loads back here.
        AdsAdMobRewarded admobRewarded = gameObject.AddComponent<AdsAdMobRewarded>();
        admobRewarded._RewardedVideoManager = this;
        _providers.Add(admobRewarded);
        admobRewarded.Configure(ZSettings.Instance.GetRewardedId_Android(), ZSettings.Instance.GetRewardedId_iOS(), enableTestMode);
    }

    /// <summary>
    /// Nothing stops a provider from being added twice; it then appears twice in the list.
    /// </summary>
    public void AddIsLoaded(RewardedAdsBehaviour provider)
    {
        _loadedProviders.Add(provider);
    }

    /// <summary>
    /// Shows the first provider whose video is still loaded; with none, each is asked to load.
    /// </summary>
    public void ShowRewardedVideo()
    {
        // Drops every provider whose video is no longer loaded, so a spent entry is never shown.
        _loadedProviders.RemoveAll(provider => !provider.IsVideoLoaded());
        if (_loadedProviders.Count > 0)
        {
            _loadedProviders[0].ShowVideo();
            return;
        }
        Debug.Log("[RewardedVideoManager]-> ShowRewardedVideo () - no video loaded, loading");
        foreach (RewardedAdsBehaviour provider in _providers)
            provider.LoadVideo();
    }

    public void VideoStartedPlaying(RewardedAdsBehaviour provider)
    {
        Debug.Log("[RewardedVideoManager]-> VideoStartedPlaying");
        OnVideoStartedPlaying?.Invoke(provider);
    }

    public void VideoFinishedPlaying(RewardedAdsBehaviour provider)
    {
        Debug.Log("[RewardedVideoManager]-> VideoFinishedPlaying: reward the player");
        OnVideoFinishedPlaying?.Invoke(provider);
    }

    public void VideoSkipped(RewardedAdsBehaviour provider)
    {
        Debug.Log("[RewardedVideoManager]-> VideoSkipped");
        OnVideoSkipped?.Invoke(provider);
    }

    public void VideoFailedPlaying(RewardedAdsBehaviour provider)
    {
        Debug.Log("[RewardedVideoManager]-> VideoFailedPlaying");
        OnVideoFailedPlaying?.Invoke(provider);
    }
}
