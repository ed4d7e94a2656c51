using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The shop, the free gift, reminders, achievements, ads between games, ad-free, mute and music.</summary>
public class MenuTests
{
    [Fact]
    public void TheShopSellsAThemeRaisesThePriceAndSelectsAnOwnedOne()
    {
        using (var play = new Play())
        {
            PlayerPrefs.SetInt("currency", 50);
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "tap ShopButton", "step 10");
            var shown = play.Do("show");
            Assert.Contains("Shop", shown.Split('\n')[0]);
            Assert.Contains("ShopCurrency: 50", shown);
            Assert.Contains("Price: 20", shown);
            var printed = play.Do("tap 1", "step 2");
            Assert.Contains("Analytics: event Theme unlocked", printed);
            Assert.Contains("ACHIEVEMENT_ID_A7 +1", printed);
            Assert.Equal(30, PlayerPrefs.GetInt("currency"));
            Assert.Equal(30, PlayerPrefs.GetInt("price"));
            Assert.Equal(1, PlayerPrefs.GetInt("1"));
            Assert.Equal("1", PlayerPrefs.GetString("last"));
            Assert.Equal(140f, PlayerPrefs.GetFloat("green1"));
            Assert.Same(play.scene["1"].transform, play.scene["Selected"].transform.parent);
            play.Do("tap 16", "step 2");
            Assert.Equal(30, PlayerPrefs.GetInt("currency"));
            Assert.Equal("16", PlayerPrefs.GetString("last"));
            Assert.Equal(4f, PlayerPrefs.GetFloat("green1"));
            play.Do("swipe left", "step 5");
            Assert.True(play.Active("Page2"));
            Assert.False(play.Active("Page1"));
            printed = play.Do("tap HomeButton", "step 10");
            Assert.Contains("Unity Ads: interstitial shown", printed);
            Assert.True(play.Active("GameOver"));
        }
    }

    [Fact]
    public void TheFreeGiftPaysCoinsThenCountsDownAndSchedulesAReminder()
    {
        using (var play = new Play())
        {
            Assert.Contains("GiftTimer: FREE GIFT!", play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "show"));
            var printed = play.Do("tap Present", "step 10");
            Assert.Contains("Analytics: event Presents / GetPresent", printed);
            int coins = PlayerPrefs.GetInt("currency");
            Assert.Contains(coins, new[] { 25, 50, 100 });
            Assert.Contains("GiftTimer: + " + coins, play.Do("show"));
            Assert.Equal(1, PlayerPrefs.GetInt("A12"));
            printed = play.Do("step 40");
            Assert.Contains("Notification 1 in 10800 s: Your FREE GIFT is ready!", printed);
            Assert.Contains("GiftTimer: NEXT GIFT IN  /  3H", play.Do("show"));
            Assert.Contains("nothing to tap: Present", play.Do("tap Present"));
        }
    }

    [Fact]
    public void ALaunchCancelsThePreviousRemindersAndSchedulesThree()
    {
        using (var play = new Play())
        {
            var printed = play.Do("step 800");
            Assert.DoesNotContain("cancelled", printed);
            Assert.Contains("Notification 2 in 127800 s", printed);
            Assert.Equal(1, PlayerPrefs.GetInt("after"));
            play.scene["Notifier"].SetActive(false);
            play.scene["Notifier"].SetActive(true);
            printed = play.Do("step 800");
            Assert.Contains("Notification 2 cancelled\nNotification 7 cancelled\nNotification 14 cancelled", play.Printed);
            Assert.Contains("Notification 4 in 127800 s: Don't slow down!", printed);
            Assert.Contains("Notification 14 in 604800 s", printed);
            Assert.Contains("Notification 28 in 1209600 s", printed);
            Assert.Equal(2, PlayerPrefs.GetInt("after"));
        }
    }

    [Fact]
    public void AchievementFlagsAreReportedOnceASessionAndTheButtonsOpenThePlayGamesScreens()
    {
        using (var play = new Play())
        {
            PlayerPrefs.SetInt("A2", 1);
            PlayerPrefs.SetInt("hexaDeath", 500);
            var printed = play.Do("step 2", "tap HomeButton", "step 10", "tap Interstitial", "step 10");
            Assert.Single(Regex.Matches(printed, "ACHIEVEMENT_ID_A2 progress 100"));
            Assert.Single(Regex.Matches(printed, "ACHIEVEMENT_ID_A20 progress 100"));
            Assert.DoesNotContain("ACHIEVEMENT_ID_A3 ", printed);
            printed = play.Do("tap AchievementsButton", "step 10", "tap LeaderboardButton", "step 10");
            Assert.Contains("Play Games: achievements screen", printed);
            Assert.Contains("Play Games: leaderboard YOUR_LEADERBOARD_ID", printed);
        }
    }
}
