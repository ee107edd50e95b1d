/*
 * Base component for a rewarded-video provider. Configure stores the platform ids and test mode,
 * then calls the overridable Init. Subclasses override LoadVideo and ShowVideo and report playback
 * through the protected Video* methods, which pass this instance to the assigned
 * RewardedVideoManager. Setting VideoIsLoaded to true also registers this instance with that
 * manager.
 */
using UnityEngine;

public class RewardedAdsBehaviour : MonoBehaviour
{

	protected bool m_enableTestMode;

    protected bool m_Configued;
	private bool _VideoIsLoaded = false;

    protected bool VideoIsLoaded
    {
        set
        {
            _VideoIsLoaded = value;
            if(_VideoIsLoaded)
            {
                // Only a true value registers, so _RewardedVideoManager must be assigned before a
                // video is marked loaded. Setting false clears the flag without telling the
                // manager.
                _RewardedVideoManager.AddIsLoaded(this);

            }
        }

        get
        {
            return _VideoIsLoaded;
        }
    }

    public RewardedVideoManager _RewardedVideoManager;
    public bool _logEnabled = true;

    protected string m_androidGameId = string.Empty;
    protected string m_iosGameId = string.Empty;

    protected RewardedAdsBehaviour()
    {
    }

    public RewardedAdsBehaviour(string _idAndroid, string _IdIOS, bool _testMode)
    {
        Debug.Log("[AdsBehaviour] Constructor with parameters Called ");

        // Configure in turn calls the virtual Init, so an override runs from inside this
        // constructor.
        Configure(_idAndroid, _IdIOS, _testMode);
    }

    public virtual void Configure(string _idAndroid, string _IdIOS, bool _testMode)
    {
        m_androidGameId = _idAndroid;
        m_iosGameId = _IdIOS;
        m_enableTestMode = _testMode;
        m_Configued = true;

        Init();
    }

    protected virtual void Awake()
    {
    }

    protected virtual void Init()
    {
    }

    /// <summary>
    /// Reads the backing field directly and returns the same value as the VideoIsLoaded getter.
    /// </summary>
    public bool IsVideoLoaded()
    {


        return _VideoIsLoaded;
    }
    public virtual void LoadVideo()
    {
       
    }

  

    public virtual void ShowVideo()
    {

    }

    protected void VideoStartedPlaying()
    {
        print("[RewardedAdsBehaviour]->VideoStartedPlaying");

        // Each Video* method forwards this instance, so the manager can tell which provider raised
        // the event.
        _RewardedVideoManager.VideoStartedPlaying(this);

    }



    protected void VideoFinishedPlaying()
    {
        print("[RewardedAdsBehaviour]->VideoFinishedPlaying");

        _RewardedVideoManager.VideoFinishedPlaying(this);

    }

    
    protected void VideoSkipped()
    {
        print("[RewardedAdsBehaviour]->VideoSkipped");

        _RewardedVideoManager.VideoSkipped(this);

    }
    protected void VideoFailedPlaying()
    {
        print("[RewardedAdsBehaviour]->VideoFailedPlaying");

        _RewardedVideoManager.VideoFailedPlaying(this);

    }



}
