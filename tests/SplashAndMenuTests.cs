/*
 * Follows startup from the splash screen into the menu, and from the menu into the scene of each
 * game mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SplashAndMenuTests
{
    [Fact]
    public void SplashFadesInShowsLoadingThenStartWhichShowsTheAdAndOpensTheMenu()
    {
        Game.Start();
        Game.Run("frames 150");
        // The overlay alpha is 0 at frame 150 and 1 by frame 200, when loading shows. By frame
        // 370, loading has given way to the start button.
        Assert.Equal(0f, Game.Get<Image>("Overlay").canvasRenderer.GetAlpha());
        Assert.False(Game.Shown("Loading"));

        Game.Run("frames 50");
        Assert.Equal(1f, Game.Get<Image>("Overlay").canvasRenderer.GetAlpha());
        Assert.True(Game.Shown("Loading"));
        Assert.False(Game.Shown("StartButton"));

        Game.Run("frames 170");
        Assert.False(Game.Shown("Loading"));
        Assert.True(Game.Shown("StartButton"));

        // Pressing start has to log an interstitial ad request and then load scene 1 with the menu
        // shown.
        Assert.Contains("ad: AdMob interstitial", Game.Run("click Splash OnStartButtonClicked", "frames 2"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Game.Shown("MainMenu"));
    }

    [Fact]
    public void MenuStartsARunOfEitherMode()
    {
        Game.Play("Runner");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Runner", PlayerPrefs.GetString("GameMode"));
        Assert.Equal("0m", Game.Text("Distance"));

        Game.Run("click _GameManager ExitToMenu", "click MainMenu PlayGame Timed", "frames 2");
        // Runner loads scene 2 and Timed loads scene 3, and each stores its mode. The Timed timer
        // starts at 60.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Timed", PlayerPrefs.GetString("GameMode"));
        Assert.Equal("60", Game.Text("Timer"));
    }
}
