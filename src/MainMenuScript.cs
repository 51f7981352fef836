using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//menu scene: rewards from ads and the start of a run
public class MainMenuScript : MonoBehaviour
{
    public static MainMenuScript instance;

    public Text coins;
    public GameObject panelNoAds;
    public int rewardCoins = 100;

    void Awake()
    {
        instance = this;
    }

    //called by AdvertisementsManager when a rewarded video pays out
    public void GiveReward()
    {
        int total = PlayerPrefs.GetInt("Coins") + rewardCoins;
        PlayerPrefs.SetInt("Coins", total);
        coins.text = total.ToString();
    }

    //no network had a rewarded video ready
    public void NoAdsMethod()
    {
        panelNoAds.SetActive(true);
    }

    //mode is "Runner" or "Timed"; the levels read it back from "GameMode"
    public void PlayGame(string mode)
    {
        PlayerPrefs.SetString("GameMode", mode);
        if (mode == "Runner")
        {
            SceneManager.LoadScene(2);
        }
        else
        {
            SceneManager.LoadScene(3);
        }
    }
}
