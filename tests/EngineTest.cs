using System;
using System.IO;
using GoogleMobileAds.Api;
using NUnit.Framework;
using UnityEngine;

/// <summary>
/// Each test starts on an empty engine, with no saved settings and no ads made.
/// </summary>
public abstract class EngineTest
{
    [SetUp]
    public void ResetEngine()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        BannerView.Made.Clear();
        InterstitialAd.Made.Clear();
    }

    /// <summary>
    /// An object that is switched off, so that its components wake only when it is switched on,
    /// wired by then as the inspector would have wired them.
    /// </summary>
    protected static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
