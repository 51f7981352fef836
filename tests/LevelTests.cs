using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void SemaphoreSwitchesEvery3sAndARedPassCosts500CoinsOnceWithTheTextClearedAfter1s()
    {
        Game.Play("Runner");
        SpriteRenderer light = Game.Get<SpriteRenderer>("Semaphore");
        Assert.Equal("Red Light", light.sprite.name);
        // One second is 60 frames (the timer drops 60 to 59 in 60 frames). So 190 frames, about
        // 3.17 s, pass the 3 s switch.
        Game.Run("frames 190");
        Assert.Equal("Green Light", light.sprite.name);
        // The 600 bonus gives the fine something to take. Passing on green costs nothing.
        Game.Run("click _GameManager CollectAirBonus 600", "touch Semaphore");
        Assert.Equal("600", Game.Text("Coins"));

        // Two touches on red fine only once: 600 − 500 = 100.
        Game.Run("frames 190", "touch Semaphore", "touch Semaphore");
        Assert.Equal("Red Light", light.sprite.name);
        Assert.Equal("100", Game.Text("Coins"));
        Assert.Equal("-500", Game.Text("Additional Text"));
        // 65 frames is about 1.08 s, just past the 1 s after which the text is cleared.
        Game.Run("frames 65");
        Assert.Equal("", Game.Text("Additional Text"));
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(2, 15)]
    [InlineData(3, 20)]
    public void TimedRedPassCostsSecondsByDifficultyOncePerLight(int difficulty, int seconds)
    {
        // Difficulty 1, 2 and 3 cost 10, 15 and 20 s, that is 5 + 5 × difficulty.
        Game.Play("Timed", ("Difficulty", difficulty));
        TimerScript timer = Game.Get<TimerScript>("Timer");
        float before = timer.TimerValue;

        Game.Run("touch Semaphore", "touch Semaphore");
        Assert.Equal(before - seconds, timer.TimerValue, 3);
        Assert.Equal("-" + seconds + "s", Game.Text("Additional Text"));
        Game.Run("frames 65");
        Assert.Equal("", Game.Text("Additional Text"));
    }

    [Fact]
    public void WaterHalvesTheTopSpeedAndLeavingItRestoresIt()
    {
        Game.Play("Runner");
        Rigidbody2D body = Game.Get<Rigidbody2D>("Player");
        // Entering the water twice does not halve the top speed twice: 20 becomes 10, not 5. One
        // leave restores it. Holding for 180 frames (3 s) reaches top speed.
        Game.Run("touch water", "touch water", "hold RightArrow", "frames 180");
        Assert.Equal(10f, body.velocity.x);
        Game.Run("leave water", "frames 120");
        Assert.Equal(20f, body.velocity.x);
    }

    [Fact]
    public void TimedRunCountsDownTakesBonusTimeAndAWinKeepsStarsAndUnlocksTheNextLevel()
    {
        Game.Play("Timed");
        // 60 frames is 1 s: 60 → 59. The time bonus adds 10: 59 → 69.
        Game.Run("frames 60");
        Assert.Equal("59", Game.Text("Timer"));
        Game.Run("touch TimeBonus", "frames 1");
        Assert.Equal("69", Game.Text("Timer"));
        Assert.Equal("Time", Game.Get<AudioSource>("Sounds").played.name);

        // Two stars are saved as Level0Stars1 = 2, and the unlocked count rises from 1 to 2.
        Game.Run("click Player CollectStarJustOnce", "click Player CollectStarJustOnce", "touch WinZone");
        Assert.True(Game.Shown("Win Panel"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level0Stars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked1"));
        Assert.False(Game.Get<SimpleControlVehicle>("Player").enabled);
    }

    [Fact]
    public void AWinKeepsTheBestStarCount()
    {
        // A saved 3 outranks this run's 1 star, so 3 stays.
        Game.Play("Timed", ("Level0Stars1", 3));
        Game.Run("click Player CollectStarJustOnce", "touch WinZone");
        Assert.True(Game.Shown("Win Panel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level0Stars1"));
    }

    [Fact]
    public void TimeOutLosesAndAWinAfterItCountsForNothing()
    {
        Game.Play("Timed");
        // 3600 frames is 60 s, the whole timer.
        Game.Run("frames 3600");
        Assert.Equal("0", Game.Text("Timer"));
        Assert.True(Game.Shown("Lose Panel"));

        // After the loss, reaching the win zone saves no stars and unlocks nothing.
        Game.Run("click Player CollectStarJustOnce", "touch WinZone");
        Assert.False(Game.Shown("Win Panel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level0Stars1"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked1"));
    }
}
