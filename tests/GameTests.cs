/*
 * Checks the game's scripts one at a time: each test builds the objects a scene would hold, wires
 * their fields by hand, switches them on and advances play with Engine.Frame or Engine.Run. It
 * then reads the results from those objects and from the engine stubs' state, such as
 * RenderSettings, PlayerPrefs, the active scene and each AudioSource's played list. Components
 * that read their wiring when they wake are added to objects made by Inactive, so they wake only
 * when switched on after the wiring is done. Level2, Level3 and Level4 share the LevelScene
 * fixture for their common fields. Input comes from Input.SetAxis, Input.ReleaseKey and
 * CnInputManager, and hits are delivered by SendMessage to OnTriggerEnter.
 */
using System;
using System.Linq;
using CnControls;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameTests : EngineTest
{
    /// <summary>
    /// Builds a new menu with four fresh lock objects on each call, and runs one frame after
    /// switching it on so that every lock has been shown or hidden before the test reads them.
    /// </summary>
    static LevelSelection_H LevelMenu(GameObject loading)
    {
        GameObject menu = Inactive("LevelSelection");
        LevelSelection_H selection = menu.AddComponent<LevelSelection_H>();
        selection.LevelLock = Enumerable.Range(0, 4).Select(i => new GameObject("Lock" + i)).ToArray();
        selection.Loading = loading;
        menu.SetActive(true);
        Engine.Frame();
        return selection;
    }

    /// <summary>
    /// True where a lock object is switched on, that is, where that level still shows as locked.
    /// </summary>
    static bool[] Locked(LevelSelection_H selection)
    {
        return selection.LevelLock.Select(levelLock => levelLock.activeSelf).ToArray();
    }

    [Test]
    public void LevelMenuUnlocksTheSavedLevelsAndPlaysOrGoesBack()
    {
        GameObject loading = Inactive("Loading");
        // With nothing saved, only the first lock is off.
        Assert.That(Locked(LevelMenu(loading)), Is.EqualTo(new[] { false, true, true, true }));

        // A saved value of 2 opens locks 0, 1 and 2, leaving only the fourth shut.
        PlayerPrefs.SetInt(GameConstants.keyForUnlockedLevels, 2);
        LevelSelection_H selection = LevelMenu(loading);
        Assert.That(Locked(selection), Is.EqualTo(new[] { false, false, false, true }));

        // With no at 0, OnPlay must do nothing visible: loading stays off and the menu still
        // exists. With no at 3 it must show loading, load Env and store 3 as the selected level.
        selection.no = 0;
        selection.OnPlay();
        Assert.That(loading.activeSelf || !selection, Is.False);

        selection.no = 3;
        selection.OnPlay();
        Assert.That(loading.activeSelf, Is.True);
        Assert.That(SceneManager.GetActiveScene().name, Is.EqualTo("Env"));
        Assert.That(Z.GameManager.Instance.SelectedLevel, Is.EqualTo(3));

        // LoadScene unloaded the earlier objects, so a new loading object and menu are made.
        // OnBack must play its clip through the AudioSource on the camera tagged MainCamera, show
        // loading and load Menus.
        loading = Inactive("Loading");
        selection = LevelMenu(loading);
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        AudioSource source = camera.AddComponent<AudioSource>();
        selection.buttonaudio = new AudioClip();
        selection.OnBack();
        Assert.That(loading.activeSelf, Is.True);
        Assert.That(source.played, Is.EqualTo(new[] { selection.buttonaudio }));
        Assert.That(SceneManager.GetActiveScene().name, Is.EqualTo("Menus"));
    }

    /// <summary>The objects that Level2, Level3 and Level4 share, wired as the inspector wires them.</summary>
    class LevelScene
    {
        public GameObject Shark = new GameObject("Shark");
        public GameObject Controller = new GameObject("Controller");
        public GameObject StartingPoint = new GameObject("StartingPoint");
        /// <summary>
        /// ObjectiveBox and Pickup start switched off so that AssertSetUp can see the level switch
        /// them on.
        /// </summary>
        public GameObject ObjectiveBox = Inactive("ObjectiveBox");
        public GameObject Pickup = Inactive("Pickup");
        public GameObject Objective = Dialogue("ObjectiveText");
        public GameObject Ticker = Dialogue("TickerText");

        /// <summary>
        /// Each dialogue starts with one empty line, which the level is expected to replace with
        /// its own text.
        /// </summary>
        static GameObject Dialogue(string name)
        {
            GameObject text = new GameObject(name);
            text.AddComponent<Text>();
            text.AddComponent<animatedDialogue>().strings = new[] { string.Empty };
            return text;
        }

        /// <summary>
        /// dynamic lets one method wire Level2, Level3 and Level4 through the field names they
        /// share; each assignment is bound at run time, so a type lacking one of these fields fails
        /// here with a RuntimeBinderException. The starting point is moved off (0, 0, 0) so a shark
        /// that was moved can be told from one left where it was made.
        /// </summary>
        public void Wire(dynamic level)
        {
            level.shark = Shark;
            level.Controller = Controller;
            level.startingPoint = StartingPoint;
            level.objectiveBox = ObjectiveBox;
            level.objectsToEnable = new[] { Pickup };
            level.objectiveTextSetter = Objective;
            level.tickerTextSetter = Ticker;
            level.objectiveText = "Sink the ship";
            level.tickertext = "Find the ship";
            StartingPoint.transform.position = new Vector3(4, -2, 9);
        }

        public void AssertSetUp()
        {
            Assert.That(Controller.activeSelf, Is.False);
            Assert.That(Shark.transform.position, Is.EqualTo(StartingPoint.transform.position));
            Assert.That(Pickup.activeSelf && ObjectiveBox.activeSelf, Is.True);
            Assert.That(Objective.GetComponent<animatedDialogue>().strings[0], Is.EqualTo("Sink the ship"));
            Assert.That(Ticker.GetComponent<animatedDialogue>().strings[0], Is.EqualTo("Find the ship"));
        }
    }

    /// <summary>
    /// Level4 needs more wiring and has its own test below.
    /// </summary>
    [TestCase(typeof(Level2))]
    [TestCase(typeof(Level3))]
    public void LevelStartSetsUpTheScene(Type levelType)
    {
        GameObject levelObject = Inactive("Level");
        LevelScene scene = new LevelScene();
        // AddComponent(Type) returns the component typed as a base class; passing it to the
        // dynamic parameter binds the field writes to the actual level type.
        scene.Wire(levelObject.AddComponent(levelType));
        levelObject.SetActive(true);
        Engine.Frame();
        scene.AssertSetUp();
    }

    [Test]
    public void Level4AlsoTurnsOnTheUnderwaterLookSwapsTheMusicAndPointsTheArrow()
    {
        GameObject effect = new GameObject("UnderOceanEffect");
        effect.AddComponent<Swim>();
        GameObject levelObject = Inactive("Level4");
        Level4 level = levelObject.AddComponent<Level4>();
        LevelScene scene = new LevelScene();
        scene.Wire(level);
        level.underOceanEffect = effect;
        level.handleAudio = new GameObject("Music").AddComponent<BackGroundAudioHelper>();
        level.newAudio = new AudioClip();
        level.sharkScript = scene.Shark.AddComponent<FlightScript>();
        level.surfaceHeight = 2;
        level.belowHeight = -3;
        level.ship = new GameObject("Ship");
        level._ArrowHandler = new GameObject("Arrow").AddComponent<arrowHandler>();

        // The arrow already points at the ship's transform before any frame has run, so that link
        // is made when the level is switched on.
        levelObject.SetActive(true);
        Assert.That(level._ArrowHandler.ship, Is.SameAs(level.ship.transform));
        Engine.Frame();

        scene.AssertSetUp();
        // After one frame the level must have turned on the exponential fog, copied the surface
        // and below heights into the shark's script, and played the new clip on the music object's
        // AudioSource.
        Assert.That(RenderSettings.fog && RenderSettings.fogMode == FogMode.Exponential, Is.True);
        Assert.That(new[] { level.sharkScript.surface_height, level.sharkScript.belowSurface }, Is.EqualTo(new[] { 2f, -3f }));
        Assert.That(level.handleAudio.GetComponent<AudioSource>().played, Is.EqualTo(new[] { level.newAudio }));
    }

    /// <summary>
    /// The fail and success dialogues start switched off, so a test can see which one the game
    /// turns on.
    /// </summary>
    static GamePlayManager Manager()
    {
        GamePlayManager manager = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
        manager._FailDialouge = Inactive("FailDialogue");
        manager._SuccessDialouge = Inactive("SuccessDialogue");
        return manager;
    }

    [Test]
    public void BreathDrainsBelowTheSurfaceRefillsAboveAndRunningOutFailsTheLevel()
    {
        Image bar = new GameObject("BreathingBar").AddComponent<Image>();
        GameObject shark = new GameObject("Shark");
        FlightScript flight = shark.AddComponent<FlightScript>();
        // At y -5 the shark is below belowSurface -1, so its breath drains.
        flight.belowSurface = -1;
        Stamina_Health breath = shark.AddComponent<Stamina_Health>();
        breath.BreathingBar = bar;
        breath._manager = Manager();
        breath.Controller = new GameObject("Controller");

        shark.transform.position = new Vector3(0, -5, 0);
        // 2.1 s under water leaves the bar shown, at 0.9.
        Engine.Run(2.1f);
        Assert.That(bar.gameObject.activeSelf, Is.True);
        Assert.That(bar.fillAmount, Is.EqualTo(0.9f).Within(0.001f));

        // One frame at the surface and then 3.1 s under water leave 0.8 and not less; the
        // assertion message credits a refill from the short surfacing that lands during the dive.
        shark.transform.position = new Vector3(0, 5, 0);
        Engine.Frame();
        shark.transform.position = new Vector3(0, -5, 0);
        Engine.Run(3.1f);
        Assert.That(bar.fillAmount, Is.EqualTo(0.8f).Within(0.001f), "a refill from the short surfacing lands mid-dive");

        // Surfacing at y 5 must put the shark back at y 0 and hide the bar, and 3.1 s there refill
        // it to 1.
        shark.transform.position = new Vector3(0, 5, 0);
        Engine.Frame();
        Assert.That(shark.transform.position.y, Is.EqualTo(0));
        Assert.That(bar.gameObject.activeSelf, Is.False);
        Engine.Run(3.1f);
        Assert.That(bar.fillAmount, Is.EqualTo(1));

        // 30 s under water ends the level: time stops, the fail dialogue shows and the controller
        // is switched off.
        shark.transform.position = new Vector3(0, -5, 0);
        Engine.Run(30);
        Assert.That(Time.timeScale, Is.EqualTo(0));
        Assert.That(breath._manager._FailDialouge.activeSelf, Is.True);
        Assert.That(breath.Controller.activeSelf, Is.False);
    }

    [Test]
    public void AttacksBurnTheShipByBandsAndSinkItAtTheEnd()
    {
        GameObject healthBar = new GameObject("ShipHealthBar");
        Image health = healthBar.AddComponent<Image>();
        GameObject ship = new GameObject("Ship");
        Rigidbody body = ship.AddComponent<Rigidbody>();
        shipHealth hull = ship.AddComponent<shipHealth>();
        hull.fire = Inactive("Fire");
        hull.fire1 = new GameObject("Fire1").transform;
        hull.fire2 = new GameObject("Fire2").transform;
        hull.smoke = new GameObject("Smoke").transform;
        hull._manager = Manager();
        hull.shipHealthbarObject = healthBar;
        // One frame after start, the fire object must be on.
        Engine.Frame();
        Assert.That(hull.fire.activeSelf, Is.True);

        GameObject rock = new GameObject("Rock");
        // SendMessage delivers a hit as the physics engine would. The untagged rock must do no
        // damage, while the harpoon tagged attack takes 0.05, from 1 to 0.95, with the smoke still
        // at scale 0.
        ship.SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
        Assert.That(health.fillAmount, Is.EqualTo(1));
        GameObject harpoon = new GameObject("Harpoon") { tag = "attack" };
        ship.SendMessage("OnTriggerEnter", harpoon.AddComponent<Collider>());
        Assert.That(health.fillAmount, Is.EqualTo(0.95f));
        Assert.That(hull.smoke.localScale, Is.EqualTo(new Vector3(0, 0, 0)));

        // The fill is set directly, and a rock hit, which leaves the fill as it is, makes the ship
        // apply it: 0.85 gives scale 5, 0.5 gives 10 and 0.2 gives 15, the same for both fires and
        // the smoke.
        foreach ((float fill, float scale) in new[] { (0.85f, 5f), (0.5f, 10f), (0.2f, 15f) })
        {
            health.fillAmount = fill;
            ship.SendMessage("OnTriggerEnter", rock.GetComponent<Collider>());
            Assert.That(new[] { hull.fire1.localScale, hull.fire2.localScale, hull.smoke.localScale },
                Is.All.EqualTo(new Vector3(scale, scale, scale)), "fill " + fill);
        }
        Assert.That(hull.shipDestroyed, Is.False);

        // At 0.06, a hit from an object named AttackObject, with no tag set by the test, must sink
        // the ship: gravity on, mass 1000, drag 15, time stopped and the success dialogue shown.
        health.fillAmount = 0.06f;
        ship.SendMessage("OnTriggerEnter", new GameObject("AttackObject").AddComponent<Collider>());
        Assert.That(hull.shipDestroyed && body.useGravity, Is.True);
        Assert.That(new[] { body.mass, body.drag }, Is.EqualTo(new[] { 1000f, 15f }));
        Assert.That(Time.timeScale, Is.EqualTo(0));
        Assert.That(hull._manager._SuccessDialouge.activeSelf, Is.True);
    }

    [Test]
    public void SwimSwitchesTheFogOnlyWithTheEffectOnAndUnderWaterTestingSetsTheLook()
    {
        // With nowEffect off, SetRenderDiving leaves the fog off. With it on, the fog takes the
        // diving values, and SetRenderDefault must restore the values that RenderSettings.Reset
        // gives.
        Swim swim = new GameObject("UnderOceanEffect").AddComponent<Swim>();
        Engine.Frame();
        swim.SetRenderDiving();
        Assert.That(RenderSettings.fog, Is.False);

        swim.nowEffect = true;
        swim.SetRenderDiving();
        Assert.That(RenderSettings.fog, Is.True);
        Assert.That(RenderSettings.fogColor, Is.EqualTo(new Color(0.2f, 0.65f, 0.75f, 0.5f)));
        Assert.That(RenderSettings.fogDensity, Is.EqualTo(0.02f));
        Assert.That(RenderSettings.fogMode, Is.EqualTo(FogMode.Exponential));
        swim.SetRenderDefault();
        Assert.That(RenderSettings.fog, Is.False);
        Assert.That(RenderSettings.fogColor, Is.EqualTo(new Color(0.5f, 0.5f, 0.5f, 1)));
        Assert.That(RenderSettings.fogMode, Is.EqualTo(FogMode.ExponentialSquared));

        // One frame of underWaterTesting with a camera must set the camera's background, turn the
        // fog on with the given colour and remove the skybox.
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("UnderWater").AddComponent<underWaterTesting>().mainCamera = camera;
        Engine.Frame();
        Assert.That(camera.backgroundColor, Is.EqualTo(new Color(0, 0.4f, 0.7f, 1)));
        Assert.That(RenderSettings.fog, Is.True);
        Assert.That(RenderSettings.fogColor, Is.EqualTo(new Color(0, 0.4f, 0.7f, 0.6f)));
        Assert.That(RenderSettings.skybox, Is.Null);
    }

    [Test]
    public void ReleasingIOrTheButtonSwapsTheCamerasOnce()
    {
        // The shark camera starts disabled, so a swap shows as both cameras changing state.
        Camera main = new GameObject("Main Camera").AddComponent<Camera>();
        Camera shark = new GameObject("Shark Camera").AddComponent<Camera>();
        shark.enabled = false;
        switchCamera switcher = new GameObject("CameraSwitcher").AddComponent<switchCamera>();
        switcher.MainCamera = main.gameObject;
        switcher.SwitchedCamera = shark.gameObject;
        Engine.Frame();

        Input.ReleaseKey(KeyCode.I);
        Engine.Frame();
        Assert.That(shark.enabled && !main.enabled, Is.True);
        Engine.Frame();
        Assert.That(shark.enabled && !main.enabled, Is.True);
        CnInputManager.ReleaseButton("CameraSwitch_I");
        Engine.Frame();
        Assert.That(main.enabled && !shark.enabled, Is.True);
    }

    /// <summary>
    /// A spot at (x, 0, 0), turned yaw degrees about y.
    /// </summary>
    static Transform Spot(float x, float yaw)
    {
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(x, 0, 0);
        spot.rotation = Quaternion.Euler(0, yaw, 0);
        return spot;
    }

    [Test]
    public void PlayerAndBikeStandAtTheSelectedLevelsPlaces()
    {
        // Level 2 takes index 1 of each array, so the bike goes to x 2 and the player to x 4, each
        // with its spot's rotation; the placement happens on switching on, with no frame run.
        Z.GameManager.Instance.SelectedLevel = 2;
        GameObject placer = Inactive("Placement");
        SetPlayerLocationPerLevel placement = placer.AddComponent<SetPlayerLocationPerLevel>();
        placement.Bike = new GameObject("Bike");
        placement.Player = new GameObject("Player");
        placement.BikeLocations = new[] { Spot(1, 0), Spot(2, 90) };
        placement.PlayerLocations = new[] { Spot(3, 0), Spot(4, 180) };
        placer.SetActive(true);

        Assert.That(placement.Bike.transform.position, Is.EqualTo(new Vector3(2, 0, 0)));
        Assert.That(placement.Bike.transform.rotation, Is.EqualTo(placement.BikeLocations[1].rotation));
        Assert.That(placement.Player.transform.position, Is.EqualTo(new Vector3(4, 0, 0)));
        Assert.That(placement.Player.transform.rotation, Is.EqualTo(placement.PlayerLocations[1].rotation));
    }

    [Test]
    public void FaceSwapsEyesAndMouthAndPassesTalkingToTheAnimator()
    {
        GameObject face = new GameObject("Face");
        Texture mouthClosed = new Texture();
        Texture eyesOpen = new Texture();
        Material mouth = new Material();
        Material eyes = new Material();
        mouth.SetTexture("_MainTex", mouthClosed);
        eyes.SetTexture("_MainTex", eyesOpen);
        // The eyes material is slot 0 and the mouth material slot 1, matching the IDs set below.
        face.AddComponent<Renderer>().materials = new[] { eyes, mouth };
        SwitchTexture switcher = face.AddComponent<SwitchTexture>();
        switcher.EyesMaterialID = 0;
        switcher.MouthMaterialID = 1;
        switcher.Eyes_Closed = new Texture();
        switcher.Mouth_Open = new Texture();
        // This frame comes before the swaps, so the script can take the starting textures that
        // OpenEyes and CloseMouth are expected to bring back.
        Engine.Frame();

        switcher.CloseEyes();
        switcher.OpenMouth();
        Assert.That(eyes.GetTexture("_MainTex"), Is.SameAs(switcher.Eyes_Closed));
        Assert.That(mouth.GetTexture("_MainTex"), Is.SameAs(switcher.Mouth_Open));
        switcher.OpenEyes();
        switcher.CloseMouth();
        Assert.That(eyes.GetTexture("_MainTex"), Is.SameAs(eyesOpen));
        Assert.That(mouth.GetTexture("_MainTex"), Is.SameAs(mouthClosed));

        // After a frame, isTalking must reach the Animator's isTalking bool.
        switcher.isTalking = true;
        Engine.Frame();
        Assert.That(face.GetComponent<Animator>().GetBool("isTalking"), Is.True);
    }

    /// <summary>
    /// q and -q are the same rotation, so the absolute dot product is compared with 1 instead of
    /// comparing components.
    /// </summary>
    static void AssertSameRotation(Quaternion a, Quaternion b)
    {
        Assert.That(Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), Is.EqualTo(1).Within(1e-4));
    }

    [Test]
    public void MovingVisualsFollowTimeTheMouseTheCameraAndTheirImage()
    {
        Material water = new Material();
        TextureMover mover = new GameObject("Water").AddComponent<TextureMover>();
        mover._Material = water;
        mover._Speed = 0.5f;
        Transform model = new GameObject("Model").AddComponent<Touch_rotate_GameObject>().transform;
        lookatPlayer sign = new GameObject("Sign").AddComponent<lookatPlayer>();
        sign.cameraToLookAt = new GameObject("Camera").transform;
        sign.cameraToLookAt.position = new Vector3(10, 3, 0);
        GameObject image1 = new GameObject("Image1");
        image1.transform.position = new Vector3(1, 2, 3);
        settingIt follower = new GameObject("Follower").AddComponent<settingIt>();
        follower.image1 = image1;

        // One frame with Mouse X 2 and Mouse Y 1 must turn the model 10 degrees about y and 5
        // about x; with both axes at 0 it must then keep that rotation.
        Input.SetAxis("Mouse X", 2);
        Input.SetAxis("Mouse Y", 1);
        Engine.Frame();
        AssertSameRotation(model.rotation, Quaternion.Euler(5, 10, 0));
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        // At _Speed 0.5, one frame plus 3.98 s, close to 4 s of play, must give a texture x offset
        // of about 2.
        Engine.Run(3.98f);

        Assert.That(water.GetTextureOffset("_MainTex").x, Is.EqualTo(2).Within(0.01));
        AssertSameRotation(model.rotation, Quaternion.Euler(5, 10, 0));
        // Euler(0, 270, 0) faces -x, away from the camera at x 10, and stays level although the
        // camera is 3 up.
        AssertSameRotation(sign.transform.rotation, Quaternion.Euler(0, 270, 0));
        Assert.That(follower.transform.position, Is.EqualTo(image1.transform.position));
    }

    [Test]
    public void UiHelpersSwitchOnTheTickerShowTheSurfaceButtonAndWriteTheJoystick()
    {
        GameObject textBox = new GameObject("TextBox");
        GameObject line = new GameObject("TickerText");
        line.transform.SetParent(textBox.transform);
        Text text = line.AddComponent<Text>();
        text.enabled = false;
        animatedDialogue dialogue = line.AddComponent<animatedDialogue>();
        dialogue.strings = new[] { "Eat" };
        dialogue.enabled = false;
        // Switching the ticker on must enable the disabled Text and animatedDialogue on the text
        // box's child, and 0.1 s later the text must read Eat.
        GameObject ticker = Inactive("Ticker");
        ticker.AddComponent<tickerObjectWork>().textBox = textBox;
        ticker.SetActive(true);
        Assert.That(dialogue.enabled && text.enabled, Is.True);
        Engine.Run(0.1f);
        Assert.That(text.text, Is.EqualTo("Eat"));

        GameObject surfaceButton = Inactive("SurfaceButton");
        GameObject diveButton = new GameObject("DiveButton");
        diveButton.AddComponent<switchingScript>().SurfaceButton = surfaceButton;
        // Switching the dive button off must switch the surface button on.
        diveButton.SetActive(false);
        Assert.That(surfaceButton.activeSelf, Is.True);

        DebugCN axes = new GameObject("DebugCN").AddComponent<DebugCN>();
        axes.HAxis = new GameObject("HAxis").AddComponent<Text>();
        axes.VAxis = new GameObject("VAxis").AddComponent<Text>();
        // One frame later DebugCN must show the CnInputManager axes as text, 0.5 as 0.5 and -1 as
        // -1.
        CnInputManager.SetAxis("Horizontal", 0.5f);
        CnInputManager.SetAxis("Vertical", -1);
        Engine.Frame();
        Assert.That(new[] { axes.HAxis.text, axes.VAxis.text }, Is.EqualTo(new[] { "0.5", "-1" }));
    }

    [Test]
    public void TestScriptLogsTheTagOfWhatEnters()
    {
        GameObject trigger = new GameObject("Trigger");
        trigger.AddComponent<TestScript>();
        GameObject shark = new GameObject("Shark") { tag = "Player" };
        // OnTriggerEnter must print Name: followed by the tag of what entered, here Player.
        string output = Output(() => trigger.SendMessage("OnTriggerEnter", shark.AddComponent<Collider>()));
        Assert.That(output, Does.Contain("Name:Player"));
    }
}
