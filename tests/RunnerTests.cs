/*
 * Drives whole runs through the Game helper, which loads a mode, plays input scripts of held keys,
 * frame counts, touches, tilts and clicks, and then reads UI text, components and saved
 * preferences. The tests cover distance, coins, fuel, flips, high scores, crashes, pause,
 * scrolling, screenshots and the camera, and each one starts from its own Play call.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunnerTests
{
    [Fact]
    public void DrivingCollectingAndRunningOutOfFuelEndsTheRunAndSavesItsTotals()
    {
        Game.Play("Runner");
        // Holding right for 120 frames covers 20m, so the distance and the new high score both
        // read 20m, and the fuel bar has drained to between 8.7 and 8.8.
        Game.Run("hold RightArrow", "frames 120", "touch Coin50");
        Assert.Equal("20m", Game.Text("Distance"));
        Assert.Equal("20m", Game.Text("High Score"));
        Assert.Equal("50", Game.Text("Coins"));
        Assert.InRange(Game.Get<Slider>("Fuel Bar").value, 8.7f, 8.8f);

        // The run does not end the moment fuel runs out: the game over panel is still hidden 1000
        // frames after release and appears within the next 120.
        Game.Run("release RightArrow", "frames 1000");
        Assert.False(Game.Shown("Game Over Panel"));
        Game.Run("frames 120");
        Assert.True(Game.Shown("Game Over Panel"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(50, PlayerPrefs.GetInt("CoinsAchievementsProgress"));
        // The key combines vehicle 1 and terrain 1. A total above 20 shows that distance kept
        // counting after the key was released, and both distance achievement counters receive the
        // same value.
        int distance = PlayerPrefs.GetInt("HighScore1On1");
        Assert.True(distance > 20);
        Assert.Equal(distance, PlayerPrefs.GetInt("DistanceAchievementsProgress"));
        Assert.Equal(distance, PlayerPrefs.GetInt("Vehicle1DistanceAchievementProgress"));
    }

    [Fact]
    public void FuelPickedUpWithinTheGraceTimeKeepsTheRunGoing()
    {
        Game.Play("Runner");
        // With no input the bar is empty by frame 1010, and the run is still live 90 frames later,
        // which the enabled pause button shows.
        Game.Run("frames 1010");
        Assert.Equal(0f, Game.Get<Slider>("Fuel Bar").value);
        Game.Run("frames 90");
        Assert.True(Game.Get<Button>("Pause Button").interactable);

        Game.Run("touch Fuel", "frames 300");
        Assert.True(Game.Get<Button>("Pause Button").interactable);
        Assert.False(Game.Shown("Game Over Panel"));
    }

    [Fact]
    public void CoinsNeverDropBelowZero()
    {
        Game.Play("Runner");
        // Touching the semaphore after a 10-coin pickup leaves 0 rather than a negative count, and
        // the next pickup adds from 0.
        Game.Run("touch Coin10", "touch Semaphore");
        Assert.Equal("0", Game.Text("Coins"));
        Game.Run("touch Coin50");
        Assert.Equal("50", Game.Text("Coins"));
    }

    [Fact]
    public void FlipsBackFlipsAndLongAirTimePayCoins()
    {
        Game.Play("Runner");
        Game.Run("hold RightArrow", "frames 30");
        // Tilting through 275, 185, 95 and then 20 degrees counts as one forward rotation. The
        // reverse order below counts as a back flip, and each flip pays 1000, for 2000 in total.
        Game.Run("tilt 275", "frames 1", "tilt 185", "frames 1", "tilt 95", "frames 1", "tilt 20", "frames 1");
        Assert.Equal("Flip: 1000", Game.Text("Additional Text"));
        Game.Run("tilt 95", "frames 1", "tilt 185", "frames 1", "tilt 275", "frames 1", "tilt 330", "frames 1");
        Assert.Equal("Back Flip: 1000", Game.Text("Additional Text"));
        Assert.Equal("2000", Game.Text("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("FlipsAchievementsProgress"));
        Assert.Equal(1, PlayerPrefs.GetInt("BackFlipsAchievementsProgress"));

        // An air time of 49.9 pays nothing and 75.6 pays 75, so the bonus is cut down to whole
        // coins and the total becomes 2075. The message clears within 70 frames.
        Game.Run("click _GameManager CollectAirBonus 49.9");
        Assert.Equal("2000", Game.Text("Coins"));
        Game.Run("click _GameManager CollectAirBonus 75.6");
        Assert.Equal("AIR TIME: +75", Game.Text("Additional Text"));
        Assert.Equal("2075", Game.Text("Coins"));
        Game.Run("frames 70");
        Assert.Equal("", Game.Text("Additional Text"));
    }

    [Fact]
    public void HighScoreIsKeptPerVehicleAndTerrainAndOnlyRaised()
    {
        // Vehicle 2 on terrain 3 reads only HighScore2On3, so the 500 stored under 1On1 is ignored
        // and 10m is shown.
        Game.Play("Runner", ("ChoosenVehicle", 2), ("ChoosenTerrain", 3), ("HighScore1On1", 500), ("HighScore2On3", 10));
        Assert.Equal("10m", Game.Text("High Score"));

        Game.Run("hold RightArrow", "frames 120", "touch Obst");
        Assert.Equal(20, PlayerPrefs.GetInt("HighScore2On3"));
        Assert.Equal(20, PlayerPrefs.GetInt("Vehicle2DistanceAchievementProgress"));
        Assert.Equal(500, PlayerPrefs.GetInt("HighScore1On1"));

        // The restarted run crashes straight away, and the stored 20 is not lowered.
        Game.Run("release RightArrow", "click _GameManager RestartRun", "frames 2", "touch Obst");
        Assert.Equal("20m", Game.Text("High Score"));
        Assert.Equal(20, PlayerPrefs.GetInt("HighScore2On3"));
    }

    [Fact]
    public void CrashOrStoppingUpsideDownEndsTheRunByMode()
    {
        Game.Play("Runner");
        // A Runner crash plays the Crash clip, turns off the car's audio source and spawns one
        // smoke object, which is gone within 130 frames once the game over panel shows.
        Game.Run("touch Obst");
        Assert.Equal("Crash", Game.Get<AudioSource>("Sounds").played.name);
        Assert.False(Game.Get<AudioSource>("Player").enabled);
        Assert.Single(GameObject.FindGameObjectsWithTag("Smoke"));
        Game.Run("frames 130");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Smoke"));
        Assert.True(Game.Shown("Game Over Panel"));

        Game.Play("Timed");
        // In Timed mode, being upside down for one frame shows the lose panel, and the fire effect
        // starts later, within 70 frames.
        Game.Run("tilt 180", "frames 1");
        Assert.True(Game.Shown("Lose Panel"));
        Assert.False(Game.Get<ParticleSystem>("Fire").isPlaying);
        // The run ends once: frames upside down queue no further fire calls.
        int pending = Game.Pending();
        Game.Run("frames 10");
        Assert.Equal(pending, Game.Pending());
        Game.Run("frames 60");
        Assert.True(Game.Get<ParticleSystem>("Fire").isPlaying);
    }

    [Fact]
    public void PauseQuitPanelSoundButtonsRestartAndExit()
    {
        Game.Play("Runner");
        // Each Escape press toggles pause. The pause panel replaces the playing panel with time
        // scale 0, and the second press restores 1.
        Game.Run("key Escape");
        Assert.True(Game.Shown("Pause Panel"));
        Assert.False(Game.Shown("Playing Panel"));
        Assert.Equal(0f, Time.timeScale);
        Game.Run("key Escape");
        Assert.False(Game.Shown("Pause Panel"));
        Assert.Equal(1f, Time.timeScale);

        Game.Run("click _GameManager ActivateQuitPanel", "key Escape");
        Assert.False(Game.Shown("Quit Panel"));
        Assert.False(Game.Shown("Pause Panel"));

        Game.Run("click _GameManager SoundToggled", "click _GameManager MusicToggled");
        Assert.Equal("Sound Off", Game.Get<Image>("Sound Button").sprite.name);
        Assert.Equal("Music Off", Game.Get<Image>("Music Button").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundSettings"));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicSettings"));

        // Restarting while paused has to put time scale back to 1, and the sound choice carries
        // over into the new run.
        Game.Run("click _GameManager PauseGame", "click _GameManager RestartRun", "frames 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Shown("Playing Panel"));
        Assert.Equal("Sound Off", Game.Get<Image>("Sound Button").sprite.name);

        Game.Run("click _GameManager ExitToMenu");
        Assert.True(Game.Shown("MainMenu"));
    }

    [Fact]
    public void FuelDistanceShowsWhileACanIsUpTo70mAhead()
    {
        Game.Play("Runner");
        // The first fuel can starts 50m ahead, so after 20m of driving it reads 50 - 20 = 30m, and
        // the readout goes blank once the can is taken.
        Assert.Equal("50m", Game.Text("Fuel Distance"));
        Game.Run("hold RightArrow", "frames 120");
        Assert.Equal("30m", Game.Text("Fuel Distance"));
        Game.Run("touch Fuel", "frames 2");
        Assert.Equal("", Game.Text("Fuel Distance"));
    }

    [Fact]
    public void CoinsAndFuelSettleOneUnitAboveTheTerrain()
    {
        Game.Play("Runner");
        foreach (string tag in new[] { "Coin10", "Coin50", "Coin100", "Fuel" })
        {
            foreach (GameObject pickup in GameObject.FindGameObjectsWithTag(tag))
            {
                // Every pickup of each tag has to sit at height 1, compared to three decimal
                // places.
                Assert.Equal(1f, pickup.transform.position.y, 3);
            }
        }
    }

    [Fact]
    public void BackgroundFarLayerAndWaterScrollWithTheCar()
    {
        Game.Play("Runner");
        Game.Run("frames 60");
        // A car that stands still leaves both offsets at 0. After 60 frames of driving, the far
        // layer has moved about twenty times as far as the background, and the water a similar
        // amount.
        Assert.Equal(0f, Game.Get<Renderer>("Background").material.mainTextureOffset.x);
        Assert.Equal(0f, Game.Get<Renderer>("Far").material.mainTextureOffset.x);

        Game.Run("hold RightArrow", "frames 60");
        Assert.InRange(Game.Get<Renderer>("Background").material.mainTextureOffset.x, 0.02f, 0.03f);
        Assert.InRange(Game.Get<Renderer>("Far").material.mainTextureOffset.x, 0.4f, 0.6f);
        Assert.InRange(Game.Get<Renderer>("Water").material.mainTextureOffset.x, 0.4f, 0.45f);
    }

    [Fact]
    public void KeySSavesNumberedScreenshots()
    {
        // Old files are deleted first so that the checks reflect this run. Two presses write 1.png
        // and then 2.png.
        File.Delete("1.png");
        File.Delete("2.png");
        Game.Play("Runner");
        Game.Run("key S", "key S");
        Assert.True(File.Exists("1.png"));
        Assert.True(File.Exists("2.png"));
        File.Delete("1.png");
        File.Delete("2.png");
    }

    [Fact]
    public void CameraFollowsTheCar()
    {
        Game.Play("Runner");
        Game.Run("hold RightArrow", "frames 120");
        Transform camera = GameObject.Find("Main Camera").transform;
        // The camera follows the car's x exactly, near 20 after 120 frames of driving, and stays
        // at z -10.
        Assert.Equal(GameObject.Find("Player").transform.position.x, camera.position.x);
        Assert.InRange(camera.position.x, 19f, 21f);
        Assert.Equal(-10f, camera.position.z);
    }
}
