using UnityEngine;

public class Swim : MonoBehaviour {

	/// <summary>
	/// When false, both fog methods leave RenderSettings untouched.
	/// </summary>
	public bool nowEffect;


    // Fog color used while diving.
    private Color _fogColorWater;

    // Fog variables.
    private FogMode _defFogMode;
    private float _defFogDensity;
    private Color _defFogColor;
    private bool _defFogEnabled;

    private Camera _camera;

    private bool _isInWater;
    private float _waterSurfacePosY;

    public float _aboveWaterTolerance = 0.5f;

    [Range(0.1f, 3f)]
    public float _upDownSpeed = 1f;
   
    void Start()
    {
        // Set fog color according to "Swimming in Water" shader.
        _fogColorWater = new Color(0.2f, 0.65f, 0.75f, 0.5f);

        // Save current fog variables before the alterations that applied on swim.
        _defFogMode = RenderSettings.fogMode;
        // Defaults are captured once in Start. A restore overwrites any fog changes made after
        // that.
        _defFogDensity = RenderSettings.fogDensity;
        _defFogColor = RenderSettings.fogColor;
        _defFogEnabled = RenderSettings.fog;
    }
    
    public void SetRenderDiving()
    {
        if (nowEffect)
        {
            // Set fog parameters for "Swimming in Water" effect.
            RenderSettings.fog = true;
            RenderSettings.fogColor = _fogColorWater;
            // Exponential fog with this density gives the underwater haze.
            RenderSettings.fogDensity = 0.02f;
            RenderSettings.fogMode = FogMode.Exponential;
        }
    }
    public void SetRenderDefault()
    { 
        if (nowEffect)
        {

            // Restore fog parameters to normal settings.
            RenderSettings.fogColor = _defFogColor;
            RenderSettings.fogDensity = _defFogDensity;
            RenderSettings.fog = _defFogEnabled;
            RenderSettings.fogMode = _defFogMode;
        }


    }
}
