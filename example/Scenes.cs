/*
 * Builds each scene in code from a scene index. Start sets the application identity and registers
 * Build as the engine's scene builder, and only then loads scene 0. Build maps index 0 to the
 * splash, 1 to the menu, 2 to the runner level and any other index to the timed level;
 * MainMenuScript.PlayGame loads 2 or 3. The helpers at the end create named objects, colliders,
 * labels, panels and named clips, and the scene methods wire the scripts' public fields to them.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the four scenes laid out in code as the editor would have, with every field
/// the scripts use wired. Art and sound are plain named sprites and clips.
/// </summary>
public static class Scenes
{
    /// <summary>Sets the player settings, hands the builder to the engine and loads the splash.</summary>
    public static void Start()
    {
        Application.identifier = "com.example.drivinggame";
        Application.companyName = "Example Games";
        Application.productName = "Driving Game";
        Engine.BuildScene = Build;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Every index above 2 builds the timed level, so 3 and 7 give the same scene.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            Splash();
        }
        else if (index == 1)
        {
            Menu();
        }
        else
        {
            Level(index == 2);
        }
    }

    static void Splash()
    {
        // The ad manager's ids and the Chartboost component share the one "Ads" object.
        GameObject ads = new GameObject("Ads");
        AdvertisementsManager manager = ads.AddComponent<AdvertisementsManager>();
        manager.AdMobInterstitialID_1 = "admob-interstitial-1";
        manager.AdMobInterstitialID_2 = "admob-interstitial-2";
        manager.AdMobRewardedVideoID_1 = "admob-rewarded-1";
        manager.AdColonyAppID = "adcolony-app";
        manager.AdColonyZoneID = "adcolony-zone";
        manager.AppNextInterstitialID = "appnext-interstitial";
        manager.UnityGameId = "unity-game";
        ads.AddComponent<Chartboost>();

        new GameObject("PlayerPrefs_Manager").AddComponent<PlayerPrefs_Manager>();

        SimpleHideSplash splash = new GameObject("Splash").AddComponent<SimpleHideSplash>();
        splash.overlay = new GameObject("Overlay").AddComponent<Image>();
        // The loading and start labels begin inactive, so the splash script decides when each of
        // them shows.
        splash.loading = Label("Loading", "Loading...", false).gameObject;
        splash.startButton = Label("StartButton", "Start", false).gameObject;
    }

    static void Menu()
    {
        MainMenuScript menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
        menu.coins = Label("Coins", "", true);
        // The No Ads panel starts hidden; MainMenuScript.NoAdsMethod activates it.
        menu.panelNoAds = Panel("No Ads Panel", false);

        RateMe rateMe = new GameObject("RateMe").AddComponent<RateMe>();
        rateMe.privacyPolicy = "https://example.com/privacy";

        Sounds();
    }

    static void Level(bool runner)
    {
        // The player is a solid one-unit box at (0, 0.5). Scripts find it by its "Player" tag.
        GameObject player = Thing("Player", "Player", 0f, 0.5f, 1f, false);
        Player script = player.AddComponent<Player>();
        player.AddComponent<SimpleControlVehicle>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>().clip = Clip("Engine");
        script.Smoke = Engine.Prefab(new GameObject("Smoke") { tag = "Smoke" });
        script.fire = new GameObject("Fire").AddComponent<ParticleSystem>();
        script.semaphorePickup = Clip("Semaphore");
        script.crash = Clip("Crash");

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // With the player at (0, 0.5, 0), CameraControl.Awake takes an offset of (0, 0, -10), so
        // the camera stays 10 units in front of the player.
        camera.transform.position = new Vector3(0f, 0.5f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().target = player.transform;

        ScrollingLayer background = new GameObject("Background").AddComponent<ScrollingLayer>();
        background.mainRenderer = background.gameObject.AddComponent<Renderer>();
        MovingLayer far = new GameObject("Far").AddComponent<MovingLayer>();
        far.mainRenderer = far.gameObject.AddComponent<Renderer>();
        // The water is a trigger scaled 20 wide at x = 150. Driving through it raises trigger
        // messages rather than collisions.
        ScrollingWater water = Thing("Water", "water", 150f, 0.5f, 20f, true).AddComponent<ScrollingWater>();
        water.mainRenderer = water.gameObject.AddComponent<Renderer>();
        water.startingSpeed = 1f;
        water.changeLayer = true;

        // The terrain is a solid strip 3000 wide at y = -0.5, directly under the player's start at
        // y = 0.5.
        Thing("Terrain", "Terrain", 1000f, -0.5f, 3000f, false);
        // The obstacle is solid, so "touch Obst" sends OnCollisionEnter2D rather than a trigger
        // message.
        Thing("Obstacle", "Obst", 300f, 0.5f, 1f, false);

        GameObject semaphore = Thing("Semaphore", "Semaphore", 100f, 0.5f, 1f, true);
        SemaphoreScript lights = semaphore.AddComponent<SemaphoreScript>();
        lights.redLight = new Sprite { name = "Red Light" };
        lights.greenLight = new Sprite { name = "Green Light" };
        // The semaphore starts out showing its red-light sprite.
        semaphore.AddComponent<SpriteRenderer>().sprite = lights.redLight;

        // The Additional Text label is made in both modes, but only the runner manager gets wired
        // to it.
        Text additionalText = Label("Additional Text", "", true);
        SoundManager soundManager = Sounds();
        new GameObject("AchievementControll").AddComponent<AchievementControll>();
        new GameObject("Screenshots").AddComponent<Screenshots>();

        // The Timer object exists in both modes, but only the timed branch adds a TimerScript to
        // it.
        GameObject timer = new GameObject("Timer");
        GameObject gameManager = new GameObject("_GameManager");
        if (runner)
        {
            RunnerGameManager manager = gameManager.AddComponent<RunnerGameManager>();
            manager.panelPlaying = Panel("Playing Panel", true);
            manager.panelGameOver = Panel("Game Over Panel", false);
            manager.panelPause = Panel("Pause Panel", false);
            manager.panelQuit = Panel("Quit Panel", false);
            manager.soundButton = new GameObject("Sound Button");
            manager.soundButton.AddComponent<Image>();
            manager.musicButton = new GameObject("Music Button");
            manager.musicButton.AddComponent<Image>();
            manager.soundOn = new Sprite { name = "Sound On" };
            manager.soundOff = new Sprite { name = "Sound Off" };
            manager.musicOn = new Sprite { name = "Music On" };
            manager.musicOff = new Sprite { name = "Music Off" };
            manager.coinPickUp = Clip("Coin");
            manager.fuelPickUp = Clip("Fuel");
            manager.click = Clip("Click");
            manager.gameOver = Clip("Game Over");
            manager.soundManager = soundManager;
            manager.fuelBar = new GameObject("Fuel Bar").AddComponent<Slider>();
            // The fuel bar starts full, at 10 out of 10.
            manager.fuelBar.maxValue = 10f;
            manager.fuelBar.value = 10f;
            manager.coins = Label("Coins", "0", true);
            manager.distancePassed = Label("Distance", "", true);
            manager.additionalText = additionalText;
            manager.highScoreText = Label("High Score", "", true);
            manager.fuelDistance = Label("Fuel Distance", "", true);
            manager.pauseButton = new GameObject("Pause Button");
            manager.pauseButton.AddComponent<Button>();

            // The pick-ups sit at increasing x along the track. The three fuel cans share the
            // "Fuel" tag, so "touch Fuel" reaches whichever can is nearest the player on x.
            Pickup("Coin10", 20f);
            Pickup("Coin50", 40f);
            Pickup("Coin100", 60f);
            Pickup("Fuel", 50f);
            Pickup("Fuel", 120f);
            Pickup("Fuel", 250f);
        }
        else
        {
            GameManager manager = gameManager.AddComponent<GameManager>();
            manager.panelWin = Panel("Win Panel", false);
            manager.panelLose = Panel("Lose Panel", false);
            manager.timePickUp = Clip("Time");
            TimerScript countdown = timer.AddComponent<TimerScript>();
            // The timed run counts down from 60 seconds. The time bonus at x = 80 adds 10 seconds,
            // and the win zone at x = 400 is a trigger.
            countdown.TimerValue = 60f;
            countdown.timerText = timer.AddComponent<Text>();
            Thing("Time Bonus", "TimeBonus", 80f, 0.5f, 1f, true).AddComponent<TimeBonus>().TimeToAdd = 10f;
            Thing("Win Zone", "WinZone", 400f, 0.5f, 1f, true);
        }
    }

    /// <summary>
    /// Used by both the menu and the levels. The music clip goes on the manager's own AudioSource,
    /// and a separate "Sounds" AudioSource is kept for effects.
    /// </summary>
    static SoundManager Sounds()
    {
        SoundManager soundManager = new GameObject("SoundManager").AddComponent<SoundManager>();
        soundManager.gameObject.AddComponent<AudioSource>().clip = Clip("Music");
        soundManager.soundEnabler = new GameObject("Sounds").AddComponent<AudioSource>();
        return soundManager;
    }

    // An object with a box collider at (x, y), width wide and one unit high.
    static GameObject Thing(string name, string tag, float x, float y, float width, bool trigger)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0f);
        // The width is applied through the x scale, so the object's collider is scaled with it.
        // The height stays one unit.
        thing.transform.localScale = new Vector3(width, 1f, 1f);
        thing.AddComponent<Collider2D>().isTrigger = trigger;
        return thing;
    }

    // Coins and fuel start high and settle on the terrain.
    static void Pickup(string tag, float x)
    {
        // Each pick-up starts at y = 5 as a trigger, and its name and tag are both the given tag.
        Thing(tag, tag, x, 5f, 1f, true).AddComponent<RayCastCoinAndFuel>();
    }

    static Text Label(string name, string text, bool active)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        // Inactive labels stay hidden until a script activates them.
        label.gameObject.SetActive(active);
        return label;
    }

    static GameObject Panel(string name, bool active)
    {
        // A panel is an empty object whose active state alone says whether it shows.
        GameObject panel = new GameObject(name);
        panel.SetActive(active);
        return panel;
    }

    static AudioClip Clip(string name)
    {
        // Each call makes a new clip, so two clips with the same name are still distinct objects.
        return new AudioClip { name = name };
    }
}
