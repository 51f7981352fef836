using UnityEngine;

//Timed mode: pick-ups, stars, and the end of the run
public class GameManager : MonoBehaviour
{
    [Header("Panels")]
    public GameObject panelWin;
    public GameObject panelLose;
    [Header("Audio")]
    public AudioClip timePickUp;
    /// <summary>
    /// Zero-based, as in the "Level0Stars1" keys PlayerPrefs_Manager seeds.
    /// </summary>
    public int levelNumber;

    private int starsCollected;
    //win or lose happens once per run
    private bool levelEnded;

    public void CollectTime()
    {
        SoundManager.instance.PlaySound(timePickUp);
    }

    public void CollectStar()
    {
        starsCollected++;
    }

    public void LevelWin()
    {
        if (levelEnded)
        {
            return;
        }
        levelEnded = true;
        Player.instance.DisableControls();

        int difficulty = PlayerPrefs.GetInt("Difficulty");
        // Only a better star count replaces the saved one.
        string starsKey = "Level" + levelNumber + "Stars" + difficulty;
        if (starsCollected > PlayerPrefs.GetInt(starsKey))
        {
            PlayerPrefs.SetInt(starsKey, starsCollected);
        }

        // LevelsUnlocked counts levels, so winning level n unlocks n + 2 of them.
        string unlockedKey = "LevelsUnlocked" + difficulty;
        if (PlayerPrefs.GetInt(unlockedKey) < levelNumber + 2)
        {
            PlayerPrefs.SetInt(unlockedKey, levelNumber + 2);
        }
        panelWin.SetActive(true);
    }

    public void LevelLose()
    {
        if (levelEnded)
        {
            return;
        }
        levelEnded = true;
        Player.instance.DisableControls();
        panelLose.SetActive(true);
    }
}
