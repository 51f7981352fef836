/*
 * Exercises the sound manager's music and switch buttons across the menu and a run, and checks the
 * link each rate-menu button opens by reading the command output the helper returns.
 */
using UnityEngine;
using Xunit;

public class SoundAndRateTests
{
    [Fact]
    public void SoundSettingsAreKeptSoundsPlayOnlyWhileOnAndMusicPlaysAndPauses()
    {
        Game.Start();
        Game.Menu();
        AudioSource music = Game.Get<AudioSource>("SoundManager");
        AudioClip menuMusic = new AudioClip { name = "Menu Music" };
        // PlayMusic starts the given clip on the manager's own audio source, and PauseMusic stops
        // it.
        SoundManager.instance.PlayMusic(menuMusic);
        Assert.True(music.isPlaying);
        Assert.Same(menuMusic, music.played);
        Game.Run("click SoundManager PauseMusic");
        Assert.False(music.isPlaying);

        // Both switches are turned off in the menu. In the run both stored settings read 0,
        // PlayMusic leaves the music silent, a coin plays nothing and the car's audio is off.
        Game.Run("click SoundManager MusicSwitch", "click SoundManager SoundsSwitch", "click MainMenu PlayGame Runner", "frames 2");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicSettings"));
        Assert.Equal(0, PlayerPrefs.GetInt("SoundSettings"));
        SoundManager.instance.PlayMusic(menuMusic);
        Game.Run("touch Coin10");
        Assert.Null(Game.Get<AudioSource>("Sounds").played);
        Assert.False(Game.Get<AudioSource>("SoundManager").isPlaying);
        Assert.False(Game.Get<AudioSource>("Player").enabled);

        // Turning only sounds back on brings back the coin sound and the car's audio.
        Game.Run("click SoundManager SoundsSwitch", "touch Coin50");
        Assert.Equal("Coin", Game.Get<AudioSource>("Sounds").played.name);
        Assert.True(Game.Get<AudioSource>("Player").enabled);
    }

    [Fact]
    public void RateMoreAppsShareAndPrivacyPolicyOpenTheStoresLinks()
    {
        Game.Start();
        Game.Menu();
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.example.drivinggame", Game.Run("click RateMe OnButton_Rate").Trim());
        Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=Example+Games", Game.Run("click RateMe OnButton_MoreApps").Trim());
        Assert.Equal("OpenURL https://example.com/privacy", Game.Run("click RateMe PrivacyPolicy").Trim());
        // Share passes the rate page as text through an Android intent instead of opening it.
        string shared = Game.Run("click RateMe OnButton_Share");
        Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.drivinggame)", shared);
        Assert.Contains("startActivity(android.content.Intent)", shared);

        // Setting Store to Amazon_Store changes both links, and more apps uses the same page with
        // a show-all flag added.
        RateMe.instance.Store = RateMe.SelectStore.Amazon_Store;
        Assert.Equal("OpenURL http://www.amazon.com/gp/mas/dl/android?p=com.example.drivinggame", Game.Run("click RateMe OnButton_Rate").Trim());
        Assert.Equal("OpenURL http://www.amazon.com/gp/mas/dl/android?p=com.example.drivinggame&showAll=1", Game.Run("click RateMe OnButton_MoreApps").Trim());
    }
}
