// The start: plays Unity's part for the game's scripts. It builds in code what the menu and the
// level scene would hold, wired as the inspector wires them, runs frames on the engine stand-in,
// and taps, presses and swims as a player would. The scripts' own log lines tell most of it.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Z;

public static class Program
{
    static void Say(string line)
    {
        Console.WriteLine("[Example]-> " + line);
    }

    /// <summary>An object switched off until it is wired, so its scripts wake wired, as a scene's do.</summary>
    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// The text sits under the box, so an inactive box keeps it and its animatedDialogue asleep
    /// until the box is switched on.
    /// </summary>
    static Text Dialogue(string name, GameObject box)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(box.transform);
        Text text = gameObject.AddComponent<Text>();
        gameObject.AddComponent<animatedDialogue>().strings = new[] { string.Empty };
        return text;
    }

    public static void Main()
    {
        Say("the menu scene");
        // Tagged MainCamera so that Camera.main finds it.
        GameObject menuCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        menuCamera.AddComponent<Camera>();
        menuCamera.AddComponent<AudioSource>();
        // Switched off while its fields are set, so LevelSelection_H wakes with LevelLock and
        // Loading already wired.
        GameObject menu = Inactive("LevelSelection");
        LevelSelection_H selection = menu.AddComponent<LevelSelection_H>();
        selection.LevelLock = Enumerable.Range(1, 4).Select(i => new GameObject("Level" + i + "Lock")).ToArray();
        selection.Loading = Inactive("Loading");
        AdsOnClick adButtons = menu.AddComponent<AdsOnClick>();
        menu.SetActive(true);
        // One frame runs the Start methods of the menu's scripts before the locks are counted.
        Engine.Frame();
        Say("levels unlocked: " + selection.LevelLock.Count(levelLock => !levelLock.activeSelf));

        Say("tap Show Banner");
        // The first tap only finds the banner not loaded yet; the half second run below lets it
        // load.
        adButtons.ShowBanner();
        Say("Mobile Ads initialised with " + MobileAds.AppId);
        Engine.Run(0.5f);
        Say("tap Show Banner again, now that it has loaded");
        adButtons.ShowBanner();
        Say("tap Interstitial");
        adButtons.admobIntersitial();
        Engine.Run(0.5f);
        Say("tap Rewarded Video");
        adButtons.ShowRewardedVIdeo();
        Engine.Run(0.5f);

        Say("choose level 4 and tap Play");
        selection.no = 4;
        selection.OnPlay();
        Say("scene " + SceneManager.GetActiveScene().name + ", level " + GameManager.Instance.SelectedLevel);

        GameObject effect = new GameObject("UnderOceanEffect");
        effect.AddComponent<Swim>();
        // Level4 stays off until every field below is set at the end of the wiring.
        GameObject levelObject = Inactive("Level4");
        Level4 level = levelObject.AddComponent<Level4>();
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        GameObject sharkCamera = new GameObject("Shark Camera");
        sharkCamera.AddComponent<Camera>().enabled = false;
        switchCamera switcher = new GameObject("CameraSwitcher").AddComponent<switchCamera>();
        switcher.MainCamera = mainCamera;
        switcher.SwitchedCamera = sharkCamera;
        BackGroundAudioHelper music = new GameObject("Music").AddComponent<BackGroundAudioHelper>();
        music._PlayOnStart = new AudioClip { name = "MenuTheme" };
        GamePlayManager manager = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
        manager._FailDialouge = Inactive("FailDialogue");
        manager._SuccessDialouge = Inactive("SuccessDialogue");
        GameObject objectiveBox = Inactive("ObjectiveBox");
        GameObject tickerBox = new GameObject("Ticker");
        Text objective = Dialogue("ObjectiveText", objectiveBox);
        Text ticker = Dialogue("TickerText", tickerBox);

        GameObject controller = new GameObject("Controller");
        Image breathBar = new GameObject("BreathingBar").AddComponent<Image>();
        GameObject shark = new GameObject("Shark");
        Stamina_Health breath = shark.AddComponent<Stamina_Health>();
        breath.BreathingBar = breathBar;
        breath._manager = manager;
        breath.Controller = controller;

        GameObject healthBar = Inactive("ShipHealthBar");
        Image shipHealthBar = healthBar.AddComponent<Image>();
        GameObject ship = new GameObject("Ship");
        // The ship sits at z 60 and the shark swims at z 20.
        ship.transform.position = new Vector3(0, 0, 60);
        Rigidbody shipBody = ship.AddComponent<Rigidbody>();
        shipHealth hull = ship.AddComponent<shipHealth>();
        hull.fire = Inactive("Fire");
        hull.fire1 = new GameObject("Fire1").transform;
        hull.fire2 = new GameObject("Fire2").transform;
        hull.smoke = new GameObject("Smoke").transform;
        hull._manager = manager;
        hull.shipHealthbarObject = healthBar;

        level.underOceanEffect = effect;
        level.handleAudio = music;
        level.newAudio = new AudioClip { name = "AttackTheme" };
        level.mainCamera = mainCamera.GetComponent<Camera>();
        // With the surface at y 0 and belowHeight at -2, a dive to y -10 is below both and y 0 is
        // back at the surface.
        level.surfaceHeight = 0;
        level.belowHeight = -2;
        level.shipHealth = healthBar;
        level.sharkScript = shark.AddComponent<FlightScript>();
        level.ship = ship;
        level.shark = shark;
        level._gamemanager = manager;
        level.objectiveBox = objectiveBox;
        level.Controller = controller;
        level.startingPoint = new GameObject("StartingPoint");
        level.objectsToEnable = new[] { healthBar };
        level.objectiveTextSetter = objective.gameObject;
        level.tickerTextSetter = ticker.gameObject;
        level.objectiveText = "Sink the ship";
        level.tickertext = "Follow the arrow";
        level._ArrowHandler = new GameObject("Arrow").AddComponent<arrowHandler>();
        levelObject.SetActive(true);
        Engine.Run(1);
        Say("objective \"" + objective.text + "\", ticker \"" + ticker.text + "\", music " + music.GetComponent<AudioSource>().clip
            + ", fog " + RenderSettings.fog + ", arrow points at " + level._ArrowHandler.ship.name);

        Say("press I");
        // ReleaseKey marks the key for the next frame, so the Frame after it is the one in which
        // GetKeyUp is true.
        Input.ReleaseKey(KeyCode.I);
        Engine.Frame();
        Say("shark camera on: " + sharkCamera.GetComponent<Camera>().enabled);

        Say("dive");
        shark.transform.position = new Vector3(0, -10, 20);
        // Five runs of 2 seconds give 10 seconds under water, with the breath printed every 2
        // seconds.
        for (int i = 0; i < 5; i++)
        {
            Engine.Run(2);
            Say("breath " + breathBar.fillAmount.ToString("F1"));
        }
        Say("surface");
        shark.transform.position = new Vector3(0, 0, 20);
        Engine.Run(1);
        Say("breath bar shown: " + breathBar.gameObject.activeSelf);
        Engine.Run(3);
        Say("breath " + breathBar.fillAmount.ToString("F1"));

        Say("attack the ship");
        // No physics runs: each bite is sent straight to the ship's scripts with SendMessage.
        Collider bite = new GameObject("AttackObject").AddComponent<Collider>();
        // There is no cap on the bites: the loop ends only when shipDestroyed turns true.
        while (!hull.shipDestroyed)
        {
            ship.SendMessage("OnTriggerEnter", bite);
            Engine.Frame();
            Say("ship health " + shipHealthBar.fillAmount.ToString("F2") + ", fire " + hull.fire1.localScale);
        }
        Say("the ship sinks: gravity " + shipBody.useGravity + ", mass " + shipBody.mass + ", drag " + shipBody.drag);
        Say("success dialogue shown: " + manager._SuccessDialouge.activeSelf + ", game paused: " + manager.GameIsPased);
    }
}
