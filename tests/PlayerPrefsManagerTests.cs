/*
 * Checks that starting the first scene and running one frame fills every absent preference with
 * its default value and leaves values already stored untouched.
 */
using UnityEngine;
using Xunit;

public class PlayerPrefsManagerTests
{
    [Fact]
    public void AwakeSeedsEveryMissingDefaultAndKeepsSavedSettings()
    {
        Engine.Reset();
        // Sound is stored as 0 here, unlike the default of 1 checked below, so the test can tell
        // that a saved value was kept.
        PlayerPrefs.SetInt("SoundSettings", 0);
        PlayerPrefs.SetString("GameMode", "Runner");
        Scenes.Start();

        Engine.Frame(Commands.FrameTime);

        Assert.Equal(0, PlayerPrefs.GetInt("SoundSettings"));
        Assert.Equal("Runner", PlayerPrefs.GetString("GameMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicSettings"));
        Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenVehicle"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenTerrain"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle8Wheels"));
        Assert.True(PlayerPrefs.HasKey("Level0Stars1"));
    }
}
