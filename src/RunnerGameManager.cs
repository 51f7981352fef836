/*
 * Runs the runner mode: each unpaused frame it drains the fuel slider, measures distance from the
 * camera's recorded start position and refreshes the high score and fuel labels, while Escape
 * steps through the quit and pause panels. Player feeds it coins, flips, fuel and crashes.
 * GameOver ends the run once, banking coins, achievements and the per-vehicle, per-terrain high
 * score, then freezes the car and shows the game-over panel 2 seconds later. Pausing stops the
 * world through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RunnerGameManager: MonoBehaviour
{
    [Header("Panels")]
    public GameObject panelPlaying;
    public GameObject panelGameOver;
    public GameObject panelPause;
    public GameObject panelQuit;
    [Header("Audio")]
    public GameObject soundButton, musicButton;
    public Sprite soundOn, soundOff, musicOn, musicOff;
    public AudioClip coinPickUp, fuelPickUp, click, gameOver;
    public SoundManager soundManager;

    [Header("Canvas Elements")]
    public Slider fuelBar;
    public Text coins;
    public Text distancePassed;
    public Text additionalText;
    public Text highScoreText;
    public Text fuelDistance;
    public GameObject pauseButton;

	private GameObject vehicle;
	private int vehicleChoosen;

	private int terrainChoosen;

    //tracking game criteria
    private bool gamePaused;
    private bool gameOverCheck;
    private int coinsCollected;
    private float distance;
    //bonus air and flip  calculations
    private Vector3 initialPlayerPosition;

    private float textTime;
    private int airBonusCoins;
    private int flipCoins = 1000;

    private int highScore;
    //fuel
    private GameObject[] fuelArray;
    private Transform player;

    //game restart count increment

    private int resetCounter;

    void Start()
    {

		vehicleChoosen = PlayerPrefs.GetInt ("ChoosenVehicle");
		terrainChoosen = PlayerPrefs.GetInt ("ChoosenTerrain");


        // The player and its start position come from CameraControl on the main camera, so that
        // component must already hold them.
        initialPlayerPosition = Camera.main.GetComponent<CameraControl>().initialPlayerPosition;

        player = Camera.main.gameObject.GetComponent<CameraControl>().target;
        SetMusicAndSound();

        // One high score per vehicle and terrain pair: vehicle 2 on terrain 3 uses HighScore2On3.
        if (!PlayerPrefs.HasKey("HighScore" + vehicleChoosen.ToString() + "On" + terrainChoosen.ToString()))
        {
            PlayerPrefs.SetInt("HighScore" + vehicleChoosen.ToString() + "On" + terrainChoosen.ToString(), 0);
        }

        highScore = PlayerPrefs.GetInt("HighScore" + vehicleChoosen.ToString() + "On" + terrainChoosen.ToString());

        additionalText.text = string.Empty;

        // RestartRun reloads the scene without touching Time.timeScale, so it is restored here.
        Time.timeScale = 1f;
    }

    void Update()
    {

        // Escape closes the quit panel first, then the pause panel, and only pauses when neither
        // is open and the run is not over.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (panelQuit.activeSelf)
            {
                DisableQuitPanel();
            }
            else if (panelPause.activeSelf)
            {
                UnpauseGame();

            }
            else if (!gameOverCheck)
            {
                PauseGame();
            }
        }

        // GameOver also sets gamePaused, so fuel and distance stop once the run has ended.
        if (!gamePaused)
        {
            DecreaseFuel();
            UpdateDistancePassed();
        }

        // Each setter pushes textTime one second ahead, so popup text clears a second after it
        // appears.
        if (textTime < Time.time)
        {
            additionalText.text = string.Empty;
        }
    }

    void DecreaseFuel()
    {
        // The drain is per frame, not per second; the Slider clamps at its minimum, so with a
        // minimum of 0 the equality test is reached.
        fuelBar.value -= 0.01f;
        if (fuelBar.value == 0)
        {
            // A new check starts on every frame the bar stays at zero; the guard in GameOver keeps
            // the ending to one.
            StartCoroutine(TimeToPickUpFuel());
        }
    }

    IEnumerator TimeToPickUpFuel() //little grace period to pick up fuel
    {
        // WaitForSeconds uses scaled time, so a pause stretches the grace period; CollectFuel
        // refilling the bar within it prevents the loss.
        yield return new WaitForSeconds(2f);
        if (fuelBar.value == 0)
        {
            GameOver();
        }

    }

    public void GameOver()
    {
        // A crash, being upside down and an empty tank can all reach here, so only the first call
        // counts.
        if (!gameOverCheck)
        {
            gamePaused = true;
            int coins = PlayerPrefs.GetInt("Coins");
            coins += coinsCollected;
            PlayerPrefs.SetInt("Coins", coins);
            AchievementControll.instance.UpdateDistanceAchievementsProgress(distance);
			AchievementControll.instance.UpdateVehicleDistanceAchievementProgress (distance, vehicleChoosen);
            AchievementControll.instance.UpdateCoinsAchievementsProgress(coinsCollected);
            UpdateHighScore(distance);
            pauseButton.GetComponent<Button>().interactable = false;
            gameOverCheck = true;
            player.GetComponent<Player>().DisableControls();
            // Invoke also waits on scaled time.
            Invoke("ActivatePanel", 2f);
        }

    }

    public void ActivateQuitPanel()
    {
        soundManager.PlaySound(click);
        panelQuit.SetActive(true);
    }

    public void DisableQuitPanel()
    {
        soundManager.PlaySound(click);
        panelQuit.SetActive(false);
    }

    public void ActivatePanel()
    {
        soundManager.PlaySound(gameOver);
        panelGameOver.SetActive(true);
    }

    public void CollectCoin(int value)
    {
        // Negative amounts, such as a losing semaphore result, are shown briefly as popup text.
        if(value < 0)
        {
            textTime = Time.time + 1f;
            additionalText.text = value.ToString();
        }
        coinsCollected += value;
        // The run total never goes below zero: 30 coins plus -50 gives -20, which is reset to 0
        // without the pickup sound.
        if (coinsCollected > 0)
        {
            soundManager.PlaySound(coinPickUp);
            coins.text = coinsCollected.ToString();
        }
        else
        {
            coinsCollected = 0;
            coins.text = coinsCollected.ToString();
        }


    }
    public void CollectFuel()
    {
        soundManager.PlaySound(fuelPickUp);
        fuelBar.value = fuelBar.maxValue;
    }

    //bonus reward for flip
    public void FlipPerformed(bool flipMode)
    {
        if (flipMode)
        {
            textTime = Time.time + 1f;
            additionalText.text = "Flip: " + flipCoins.ToString();
        }
        else
        {
            textTime = Time.time + 1f;
            additionalText.text = "Back Flip: " + flipCoins.ToString();
        }


        // Each flip or back flip adds a fixed 1000; flipMode true comes from Player's forward flip
        // check.
        coinsCollected += flipCoins;
        coins.text = coinsCollected.ToString();
    }

    //bonus coins for air time
    public void CollectAirBonus(float airBonus)
    {
        textTime = Time.time + 1f;
        // Air time is floored and paid only from 50 up: 49.9 pays nothing, 75.6 adds 75.
        airBonusCoins = Mathf.FloorToInt(airBonus);
        if (airBonusCoins >= 50)
        {
            coinsCollected += airBonusCoins;
            coins.text = coinsCollected.ToString();
            additionalText.text = "AIR TIME: +" + airBonusCoins.ToString();
        }


    }

    public void UpdateDistancePassed()
    {
        // Distance is the x offset from the start, so driving backwards makes it negative and
        // leaves the distance label unchanged.
        distance = player.position.x - initialPlayerPosition.x;
        // The shown best rises live to the rounded distance but is saved only by UpdateHighScore
        // at game over: stored 120 and distance 130.4 shows 130.
        if (highScore < distance)
        {
            highScore = (int)Mathf.Round(distance);
        }
        if (distance >= 0)
        {
            distancePassed.text = Mathf.Round(distance).ToString() + "m";
        }


        highScoreText.text = highScore.ToString() + "m";

        FuelDistance(player.position.x);
    }

    public void UpdateHighScore(float distance)
    {

        // The saved value is truncated, so 130.9 is stored as 130.
        int highScore = PlayerPrefs.GetInt("HighScore" + vehicleChoosen.ToString() + "On" + terrainChoosen.ToString());
        if (distance > highScore)
        {
            PlayerPrefs.SetInt("HighScore" + vehicleChoosen.ToString() + "On" + terrainChoosen.ToString(), (int)distance);
        }
    }


    public void PauseGame()
    {
        soundManager.PlaySound(click);
        Player.instance.EnableEngineSound(false);
        panelPause.SetActive(true);
        panelPlaying.SetActive(false);
        gamePaused = true;
        // A scale of 0 freezes physics, the fuel grace timer and Invoke delays until UnpauseGame
        // sets it back to 1.
        Time.timeScale = 0f;

    }

    public void UnpauseGame()
    {
        soundManager.PlaySound(click);
        Player.instance.EnableEngineSound(true);
        panelPause.SetActive(false);
        panelPlaying.SetActive(true);
        gamePaused = false;
        Time.timeScale = 1f;
    }

    public void ExitToMenu()
    {
        PlayerPrefs.SetInt("GameRestart", 0);
        soundManager.PlaySound(click);
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }

    public void RestartRun()
    {
        // The restart count persists across reloads in GameRestart; every third restart shows an
        // interstitial and counting starts again, and ExitToMenu resets it to 0.
        resetCounter = PlayerPrefs.GetInt("GameRestart");
        resetCounter++;
        if (resetCounter == 3)
        {
            AdvertisementsManager.instance.ShowGameReloadInterstitial();
            resetCounter = 0;
        }


        PlayerPrefs.SetInt("GameRestart", resetCounter);
        soundManager.PlaySound(click);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void SoundToggled()
    {
        soundManager.PlaySound(click);
        soundManager.SoundsSwitch();
        SetMusicAndSound();


    }

    public void MusicToggled()
    {

        soundManager.PlaySound(click);
        soundManager.MusicSwitch();
        SetMusicAndSound();
    }

    public void SetMusicAndSound()
    {
        // Called at Start and after each toggle so the button sprites match SoundManager's current
        // state.
        if (soundManager.GetSoundsEnabled())
        {
            soundButton.GetComponent<Image>().sprite = soundOn;
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = soundOff;
        }

        if (soundManager.GetMusicEnabled())
        {
            musicButton.GetComponent<Image>().sprite = musicOn;

        }
        else
        {
            musicButton.GetComponent<Image>().sprite = musicOff;
        }
    }


    public void FuelDistance(float playerPosition)
    {
        // Uses the first object FindGameObjectsWithTag returns and shows its distance only when it
        // is ahead and under 70 units.
        fuelArray = GameObject.FindGameObjectsWithTag("Fuel");
        float distanceToFuel = fuelArray[0].transform.position.x - playerPosition;

        if (distanceToFuel > 0 && distanceToFuel < 70)
        {
            fuelDistance.text = Mathf.RoundToInt(distanceToFuel).ToString() + "m";
        }

        else
        {
            fuelDistance.text = string.Empty;
        }
    }

}
