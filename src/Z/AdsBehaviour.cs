/*
 * Base ad-provider component implementing IAds. Configure stores the Android and iOS ids and the
 * test mode, marks the instance configured and calls Init. Here the virtual LoadAd, ShowAd, HideAd
 * and isAdReady do nothing beyond logging when _logEnabled is set.
 */
using UnityEngine;

namespace Z
{
    public class AdsBehaviour : MonoBehaviour , IAds
    {

	 
	public bool _logEnabled = true;

	protected string m_androidGameId  = string.Empty;
    protected string m_iosGameId = string.Empty;

    protected bool m_enableTestMode;
    protected bool m_Configued;

	protected AdsBehaviour()
	{
		Debug.Log("[AdsBehaviour] Constructor Called ");
	}

	public AdsBehaviour(string _idAndroid, string _IdIOS, bool _testMode)
	{
		Debug.Log("[AdsBehaviour] Constructor with parameters Called ");

		Configure( _idAndroid,  _IdIOS, _testMode);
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

		if (_logEnabled)
                Debug.Log("[AdsBehaviour] Init Called ");
 
                    // Configure sets m_Configued before calling Init, so this error appears only
                    // when Init runs without Configure, for example from an override.
                    if (!m_Configued)
                    {
                        Debug.LogError("[AdsBehaiour] is not configured");
                        return;
                    }

	}

	public virtual void LoadAd()
	{
		if (_logEnabled)
                Debug.Log("[AdsBehaviour] LoadAd Called ");
	 
	}
	public virtual void ShowAd()
	{
		if (_logEnabled)
                Debug.Log("[AdsBehaviour] ShowAd Called "); 

	}



	public virtual void HideAd()
	{

		if (_logEnabled)
                Debug.Log("[AdsBehaviour] HideAd Called ");
		
	}

	public virtual bool isAdReady()
	{ 

		if (_logEnabled)
                Debug.Log("[AdsBehaviour] isAdReady Called ");

		// The base reports ready unconditionally, so a caller that checks readiness first is never
		// blocked unless an override says otherwise.
		return true;
	}


}

}
