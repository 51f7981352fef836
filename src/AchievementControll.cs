/*
 * Keeps running totals in PlayerPrefs, one key per kind of progress. Awake stores the component in
 * a static instance so other scripts can reach it. Each Update method adds its amount through
 * AddProgress, which reads the stored int (0 when the key is missing) and writes back the sum.
 * Distances are truncated to whole units, so a run of 12.9 adds 12.
 */
using UnityEngine;

//adds up achievement progress in PlayerPrefs, one key per achievement
public class AchievementControll : MonoBehaviour
{
    public static AchievementControll instance;

    void Awake()
    {
        instance = this;
    }

    public void UpdateDistanceAchievementsProgress(float distance)
    {
        AddProgress("DistanceAchievementsProgress", (int)distance);
    }

    //distance is also kept per vehicle, for example "Vehicle2DistanceAchievementProgress"
    public void UpdateVehicleDistanceAchievementProgress(float distance, int vehicle)
    {
        AddProgress("Vehicle" + vehicle + "DistanceAchievementProgress", (int)distance);
    }

    public void UpdateCoinsAchievementsProgress(int coins)
    {
        AddProgress("CoinsAchievementsProgress", coins);
    }

    public void UpdateFlipsAchievementsProgress(int flips)
    {
        AddProgress("FlipsAchievementsProgress", flips);
    }

    public void UpdateBackFlipsAchievementsProgress(int backFlips)
    {
        AddProgress("BackFlipsAchievementsProgress", backFlips);
    }

    void AddProgress(string key, int amount)
    {
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
    }
}
