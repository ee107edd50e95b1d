using UnityEngine;

public class underWaterTesting : MonoBehaviour
{
    #region VARS

    /// <summary>
    /// Read from RenderSettings in Awake, before Start changes them.
    /// </summary>
    private bool defaultFog;
    private Color defaultFogColor;
    private float defaultFogDensity;
    private Material defaultSkybox;
    private Material noSkybox;
    public Camera mainCamera;

    #endregion

    private void Awake()
    {
        defaultFog = RenderSettings.fog;
        defaultFogColor = RenderSettings.fogColor;
        defaultFogDensity = RenderSettings.fogDensity;
        defaultSkybox = RenderSettings.skybox;
    }

    // Use this for initialization
    private void Start()
    {
        // Same blue as the fog colour, so the background blends with the fog.
        mainCamera.backgroundColor = new Color(0f, 0.4f, 0.7f, 1f);
        actionOut();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    //Sets properties for underWater
    private void actionOut()
    {
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color(0f, 0.4f, 0.7f, 0.6f);
        RenderSettings.fogDensity = 0.04f;
        // noSkybox is never assigned, so this sets the skybox to null.
        RenderSettings.skybox = noSkybox;
    }
}
