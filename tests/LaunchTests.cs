using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchWritesTheDefaults()
    {
        // Nothing is set before the Play starts, so each value read here is written by the first
        // launch itself.
        using (var play = new Play())
        {
            Assert.Equal(1, PlayerPrefs.GetInt("start"));
            Assert.Equal("16", PlayerPrefs.GetString("last"));
            Assert.Equal(20, PlayerPrefs.GetInt("price"));
            Assert.Equal(255f, PlayerPrefs.GetFloat("red1"));
            Assert.Equal("23252254", PlayerPrefs.GetString("trailB"));
            Assert.Contains("screens: Title Thumb TopButtons", play.Do("show"));
        }
    }
}
