using UnityEngine;
using GoogleMobileAds.Api;

//script that is responsible for the diffrent situations of the Player during gameplay
public class Player : MonoBehaviour
{
    public GameObject Smoke;//smoke effect on crash
    public AudioClip semaphorePickup;
    public AudioClip crash;
    public ParticleSystem fire;
    /// <summary>
    /// Set in Start, not Awake, so Player.instance stays null to scripts that read it before this
    /// Start has run.
    /// </summary>
    public static Player instance;
    //gamemanagers
    private GameManager gamemanager;
    private RunnerGameManager runnerGameManager;
    //time gamemode script
    private TimerScript timer;
    //other scripts
    private ScrollingLayer scrollingLayer;
    private MovingLayer movingLayer;
    //transform
    private Transform playerTransform;
    //gamemode
    private string gameMode;
    //backflip conditions (90 degree segments for logic assignment)
    private bool rot90, rot180, rot270, rot360;
    private float rot;
    //flip conditions
    private bool rot90f, rot180f, rot270f, rot360f;
    private float rotf;
    private bool entered;//char. has entered water area

    /// <summary>
    /// Guards the crash and upside-down paths so further "Obst" contacts, or frames upside down,
    /// after the first do not repeat the crash sound, smoke, fire and game over.
    /// </summary>
    private bool gameOver = false;

    void Start()
    {
        instance = this;
        playerTransform = GetComponent<Transform>();

        //set initial engine sound
        GetComponent<AudioSource>().Play();

        //game managers
        gamemanager = GameObject.Find("_GameManager").GetComponent<GameManager>();
        runnerGameManager = GameObject.Find("_GameManager").GetComponent<RunnerGameManager>();
        scrollingLayer = GameObject.Find("Background").GetComponent<ScrollingLayer>();
        movingLayer = GameObject.Find("Far").GetComponent<MovingLayer>();
        timer = GameObject.Find("Timer").GetComponent<TimerScript>();
        gameMode = PlayerPrefs.GetString("GameMode");

        //set sound
        if (PlayerPrefs.GetInt("SoundSettings") == 0)
        {
            EnableEngineSound(false);
        }

        else
        {
            EnableEngineSound(true);
        }

    }

    //adjusting backgorund speed so it's always in sync with car speed
    void Update()
    {
        CheckVehicleOrientation();
        // Background gets 1/200 of horizontal velocity and the far layer 1/10, so at 20 units/s
        // they scroll 0.1 and 2 texture widths per second.
        scrollingLayer.SetSpeed(transform.GetComponent<Rigidbody2D>().velocity.x / 200f);
        // GetComponent returns null when "Far" has no MovingLayer, so scenes without one still
        // run.
        if (movingLayer)
        {
            movingLayer.SetSpeed(transform.GetComponent<Rigidbody2D>().velocity.x / 10f);
        }
    }

    //what to do when colliding with 2D objects
    void OnCollisionEnter2D(Collision2D collision)
    {
        //Detecting crash
        if (collision.gameObject.tag == "Obst" && !gameOver)
        {
            PlayCrashSound();
            SmokeEffect(new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y, 0f));
            GetComponent<AudioSource>().Stop();
            // Every mode other than "Timed" takes the runner path.
            if (gameMode == "Timed")
            {
                GameOver();
            }
            else
            {
                RunnerGameOver();
            }
        }

    }

    //what to do in case char. enters different trigger area
    void OnTriggerEnter2D(Collider2D collision)
    {
        //time bonus gameobject is collected
        if (collision.gameObject.tag == "TimeBonus")
        {
            GameObject.Find("Timer").GetComponent<TimerScript>().TimerValue += collision.GetComponent<TimeBonus>().TimeToAdd;
            Destroy(collision.gameObject);
            gamemanager.CollectTime();
        }

        //win zone is triggered
        if (collision.gameObject.tag == "WinZone")
        {
            GameWin();
        }

        //runner mode coins
        if (collision.gameObject.tag == "Coin10")
        {
            runnerGameManager.CollectCoin(10);
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "Coin50")
        {
            runnerGameManager.CollectCoin(50);
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "Coin100")
        {
            runnerGameManager.CollectCoin(100);
            Destroy(collision.gameObject);
        }

        //runner mode fuel
        if (collision.gameObject.tag == "Fuel")
        {
            Destroy(collision.gameObject);
            runnerGameManager.CollectFuel();
        }

        //area to slow char. down on pass
        if (collision.gameObject.tag == "water" && !entered)
        {
            entered = true;
            GetComponent<SimpleControlVehicle>().maxSpeed /= 2;
        }
    }

    //exit water area
    void OnTriggerExit2D(Collider2D collider)
    {
        if (entered && collider.gameObject.tag == "water")
        {
            entered = false;
            GetComponent<SimpleControlVehicle>().maxSpeed *= 2;
        }
    }

    //called when crash or out of fuel
    public void GameOver()
    {
        gameOver = true;
        EnableEngineSound(false);
        gamemanager.LevelLose();
    }

    //runner gamemode game over
    void RunnerGameOver()
    {
        gameOver = true;
        EnableEngineSound(false);
        runnerGameManager.GameOver();
    }

    //called once finish zone is reached
    public void GameWin()
    {
        EnableEngineSound(false);
        gamemanager.LevelWin();
    }

    //adjusts time or coins based on result given by semaphore
    public void SemaphoreResult(int result, bool timed){
        SoundManager.instance.PlaySound(semaphorePickup);
        if(timed){
            timer.TimerValue += result;
        }else{
            runnerGameManager.CollectCoin(result);
        }

    }

    //engine off at game over
    public void EnableEngineSound(bool isEnabled)
    {
        if (isEnabled == false)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            GetComponent<AudioSource>().enabled = true;
        }

    }

    //stop and disable movement
    public void DisableControls()
    {
        GetComponent<SimpleControlVehicle>().enabled = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
    }

    //checks if the vehicle is upside down
    void CheckVehicleOrientation()
    {
        // rotation.z is a quaternion component, not degrees; |z| > 0.8 means a tilt beyond about
        // 106 degrees either way, since 2 * asin(0.8) is about 106.
        if (GetComponent<Transform>().rotation.z > 0.8f || GetComponent<Transform>().rotation.z < -0.8f)
        {
            // Any velocity.x under 0.1, including reversing, counts as stopped.
            if (GetComponent<Rigidbody2D>().velocity.x < 0.1f && !gameOver)
            {
                // Fire starts one second after the run ends.
                Invoke("PlayFire", 1f);
                if (gameMode == "Timed")
                {
                    GameOver();
                }
                else
                {
                    RunnerGameOver();
                }
            }

        }

        //checking for flips and back flips while in Runner gamemode
        if (gameMode == "Runner")
        {
            CheckForBackFlipPerformed();
            CheckForFlipPerformed();
        }
    }

    //enables fire when upside down
    void PlayFire()
    {
        fire.Play();
    }

    //crash effect
    public void SmokeEffect(Vector3 position)
    {
        Instantiate(Smoke, new Vector3(position.x, position.y, 0f), Quaternion.identity);
        // Cleanup destroys every "Smoke"-tagged object after one second, so the Smoke prefab must
        // carry that tag to be removed.
        Invoke("DisableSmokeEffect", 1f);

    }

    //destroy the smoke effect prefab
    void DisableSmokeEffect()
    {
        GameObject[] smokeObjects = GameObject.FindGameObjectsWithTag("Smoke");

        foreach (GameObject smoke in smokeObjects)
        {
            Destroy(smoke);
        }
    }
    //check for flip to trigger that flip happaned and reward player
    void CheckForFlipPerformed()
    {

        // eulerAngles.z lies in [0, 360). A forward flip must be sampled inside 270-280, 180-190
        // and 90-100 in that order, then 1-40. A step only counts once the one before it is set.
        rotf = playerTransform.eulerAngles.z;

        if (rotf >= 270f && rotf < 280f && !rot270f)
        {
            rot270f = true;
        }

        if (rotf >= 180f && rotf < 190f && rot270f && !rot180f)
        {
            rot180f = true;
        }

        if (rotf >= 90f && rotf < 100f && rot180f && !rot90f)
        {
            rot90f = true;
        }

        if (rotf > 1f && rotf < 40f && rot90f && !rot360f)
        {
            rot360f = true;
        }

        // All flags clear before the reward, so each full turn is counted once.
        if (rot360f)
        {
            rot90f = false;
            rot180f = false;
            rot270f = false;
            rot360f = false;
            // Achievement progress is updated before the coins are added.
            AchievementControll.instance.UpdateFlipsAchievementsProgress(1);
            runnerGameManager.FlipPerformed(true);
        }
    }

    //checks for back flip
    void CheckForBackFlipPerformed()
    {

        // A back flip is the same check in the opposite direction: 90-100, 180-190, 270-280, then
        // 320-359.
        rot = playerTransform.eulerAngles.z;

        if (rot >= 90f && rot < 100f && !rot90)
        {
            rot90 = true;
        }
        if (rot >= 180f && rot < 190f && rot90 && !rot180)
        {
            rot180 = true;
        }

        if (rot >= 270f && rot < 280f && rot180 && !rot270)
        {
            rot270 = true;
        }

        if (rot > 320f && rot < 359f && rot270 && !rot360)
        {
            rot360 = true;
        }

        if (rot360)
        {
            rot90 = false;
            rot180 = false;
            rot270 = false;
            rot360 = false;
            AchievementControll.instance.UpdateBackFlipsAchievementsProgress(1);
            runnerGameManager.FlipPerformed(false);
        }
    }

    public void PlayCrashSound()
    {
        SoundManager.instance.PlaySound(crash);
    }

    public void CollectStarJustOnce()
    {
        gamemanager.CollectStar();
    }
}
