/*
 * Seeds first-run defaults into PlayerPrefs during Awake: sound, music, difficulty, chosen vehicle
 * and terrain, game mode, unlocked levels per difficulty, per-vehicle colour and wheels, and star
 * counts. Each key is written only when it is missing, so values already saved are kept on every
 * launch.
 */
using UnityEngine;

public class PlayerPrefs_Manager : MonoBehaviour
{
    //level unlocked for each  mode. (1, 2, 3) easy, medium, hard
    private int gameDifficulty;
    //levels unlocked per mode
    public int Number_of_Levels = 1;



    //setting up initial playerprefs if none exist already.
    void Awake()
    {
        if (!PlayerPrefs.HasKey("SoundSettings"))
        {
            PlayerPrefs.SetInt("SoundSettings", 1);
        }

        if (!PlayerPrefs.HasKey("MusicSettings"))
        {
            PlayerPrefs.SetInt("MusicSettings", 1);
        }

        if (!PlayerPrefs.HasKey("Difficulty"))
        {
            PlayerPrefs.SetInt("Difficulty", 1);
        }

        if(!PlayerPrefs.HasKey("ChoosenVehicle")){
            PlayerPrefs.SetInt("ChoosenVehicle", 1);
        }

        if(!PlayerPrefs.HasKey("ChoosenTerrain")){
            PlayerPrefs.SetInt("ChoosenTerrain", 1);
        }

        gameDifficulty = PlayerPrefs.GetInt("Difficulty");

        // Creates LevelsUnlocked1 to LevelsUnlocked3, one per difficulty, each starting at level
        // 1.
        for (int i = 1; i <= 3; i++)
        {

            if (!PlayerPrefs.HasKey("LevelsUnlocked" + i))
            {
                PlayerPrefs.SetInt("LevelsUnlocked" + i, 1);
            }
        }

        if (!PlayerPrefs.HasKey("GameMode"))
        {
            PlayerPrefs.SetString("GameMode", "Timed");
        }

        // Covers vehicles 1 to 8, for example Vehicle3Color and Vehicle3Wheels, both defaulting to
        // 1.
        for(int i = 1; i < 9; i++){
            if(!PlayerPrefs.HasKey("Vehicle" + i + "Color"))
            {
                PlayerPrefs.SetInt("Vehicle"+i+"Color", 1);
            }

            if(!PlayerPrefs.HasKey("Vehicle" + i + "Wheels")){
                PlayerPrefs.SetInt("Vehicle" + i + "Wheels", 1);
            }


        }

        CreateStars();
    }

    //creating playerprefs for stars collected in each map
    void CreateStars()
    {
        gameDifficulty = PlayerPrefs.GetInt("Difficulty");
        // Only the current difficulty gets star keys: with Difficulty 2 and Number_of_Levels 3
        // this makes Level0Stars2, Level1Stars2 and Level2Stars2, each at 0.
        for (int i = 0; i < Number_of_Levels; i++)
        {
            if (!PlayerPrefs.HasKey("Level" + i + "Stars" + gameDifficulty))
            {
                PlayerPrefs.SetInt("Level" + i + "Stars" + gameDifficulty, 0);
            }
        }
    }

}
