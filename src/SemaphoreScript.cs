/*
 * Runs a traffic light that swaps between red and green sprites every three seconds. When the
 * player enters its trigger on red, it applies a penalty once through Player.instance, chosen by
 * the saved game mode and difficulty. The penalty appears briefly in a shared text label, and then
 * the light object destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SemaphoreScript : MonoBehaviour
{
    #region Fields

    public Sprite redLight;
    public Sprite greenLight;
    public Text additionalText;
    /// <summary>
    /// Seconds each light phase lasts, and also the delay before the first switch.
    /// </summary>
    private float lightDuration = 3.0f;
    /// <summary>
    /// Despite its name, this is the absolute Time.time at which the next switch happens.
    /// </summary>
    private float timePassed;
    /// <summary>
    /// True while green and false while red; the trigger reads it to decide whether a penalty
    /// applies.
    /// </summary>
    public bool greenRed;
    /// <summary>
    /// Limits the penalty to one per light, so re-entering the trigger on red costs nothing more.
    /// </summary>
    private bool hasPassedOnRedLight = false;

    #endregion Fields

    #region Methods

    private void Start()
    {
        timePassed = Time.time + lightDuration;
        if (additionalText == null)
        {
            // Falls back to a scene object named "Additional Text" when no label is assigned in
            // the Inspector.
            additionalText = GameObject.Find("Additional Text").GetComponent<Text>();
        }
    }

    private void FixedUpdate()
    {
        if (timePassed < Time.time)
        {
            // Any sprite other than green, including the starting one, switches to green. For
            // example, a light starting red at t=0 turns green at about t=3 and red again at about
            // t=6.
            if (GetComponent<SpriteRenderer>().sprite == greenLight)
            {
                GetComponent<SpriteRenderer>().sprite = redLight;
                timePassed = Time.time + lightDuration;
                greenRed = false;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = greenLight;
                timePassed = Time.time + lightDuration;
                greenRed = true;
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Timed mode subtracts seconds scaled by difficulty: 10 for 1, 15 for 2 and 20 for 3.
            // Any other difficulty value gives no penalty.
            if (PlayerPrefs.GetString("GameMode") == "Timed" && !greenRed)
            {
                if (PlayerPrefs.GetInt("Difficulty") == 1 && !hasPassedOnRedLight)
                {
                    Player.instance.SemaphoreResult(-10, true);
                    UpdateAdditionalText("-10s");
                    hasPassedOnRedLight = true;
                }
                if (PlayerPrefs.GetInt("Difficulty") == 2 && !hasPassedOnRedLight)
                {
                    Player.instance.SemaphoreResult(-15, true);
                    UpdateAdditionalText("-15s");
                    hasPassedOnRedLight = true;
                }
                if (PlayerPrefs.GetInt("Difficulty") == 3 && !hasPassedOnRedLight)
                {
                    Player.instance.SemaphoreResult(-20, true);
                    UpdateAdditionalText("-20s");
                    hasPassedOnRedLight = true;
                }
            }

            else if (PlayerPrefs.GetString("GameMode") == "Runner" && !greenRed && !hasPassedOnRedLight)
            {
                // Runner mode deducts 500 and passes false as the second argument, unlike the
                // timed branch, which passes true.
                Player.instance.SemaphoreResult(-500, false);
                UpdateAdditionalText("-500");
                hasPassedOnRedLight = true;
            }
        }
    }


    public void UpdateAdditionalText (string text)
    {
        if (!additionalText.gameObject.activeSelf)
        {
            additionalText.gameObject.SetActive(true);
        }
        additionalText.text = text;
        StartCoroutine(DisableText());
    }

        IEnumerator DisableText ()
        {
        // Clears the label after one second, then destroys this light's GameObject two seconds
        // later, which ends its switching and trigger checks.
        yield return new WaitForSeconds(1f);
        additionalText.text = string.Empty;
            yield return new WaitForSeconds(2f);
            Destroy(gameObject);
        }
    #endregion Methods
}
