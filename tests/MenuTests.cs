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
            // Home leads through game over to the between-games panel, which has to be tapped away
            // before the shop button can be reached.
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "tap ShopButton", "step 10");
            var shown = play.Do("show");
            Assert.Contains("Shop", shown.Split('\n')[0]);
            Assert.Contains("ShopCurrency: 50", shown);
            Assert.Contains("Price: 20", shown);
            // Buying theme 1 at 20 with 50 coins leaves 30 coins, raises the next price by 10 to
            // 30, marks key "1" as owned, selects it and writes its colours.
            var printed = play.Do("tap 1", "step 2");
            Assert.Contains("Analytics: event Theme unlocked", printed);
            Assert.Contains("ACHIEVEMENT_ID_A7 +1", printed);
            Assert.Equal(30, PlayerPrefs.GetInt("currency"));
            Assert.Equal(30, PlayerPrefs.GetInt("price"));
            Assert.Equal(1, PlayerPrefs.GetInt("1"));
            Assert.Equal("1", PlayerPrefs.GetString("last"));
            Assert.Equal(140f, PlayerPrefs.GetFloat("green1"));
            // The Selected marker is moved under the button of the theme that was just bought.
            Assert.Same(play.scene["1"].transform, play.scene["Selected"].transform.parent);
            // Theme 16 is already owned, so tapping it costs nothing and brings back its colours.
            play.Do("tap 16", "step 2");
            Assert.Equal(30, PlayerPrefs.GetInt("currency"));
            Assert.Equal("16", PlayerPrefs.GetString("last"));
            Assert.Equal(4f, PlayerPrefs.GetFloat("green1"));
            play.Do("swipe left", "step 5");
            Assert.True(play.Active("Page2"));
            Assert.False(play.Active("Page1"));
            // This second trip home is the one that plays the Unity interstitial before the game
            // over screen.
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
            // On a fresh install the gift is available at once.
            Assert.Contains("GiftTimer: FREE GIFT!", play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "show"));
            var printed = play.Do("tap Present", "step 10");
            Assert.Contains("Analytics: event Presents / GetPresent", printed);
            int coins = PlayerPrefs.GetInt("currency");
            // The gift pays one of three fixed amounts, picked at random.
            Assert.Contains(coins, new[] { 25, 50, 100 });
            Assert.Contains("GiftTimer: + " + coins, play.Do("show"));
            Assert.Equal(1, PlayerPrefs.GetInt("A12"));
            // 10800 s is 3 h, the same span the countdown shows as 3H.
            printed = play.Do("step 40");
            Assert.Contains("Notification 1 in 10800 s: Your FREE GIFT is ready!", printed);
            Assert.Contains("GiftTimer: NEXT GIFT IN  /  3H", play.Do("show"));
            // While the countdown runs, the present can't be tapped.
            Assert.Contains("nothing to tap: Present", play.Do("tap Present"));
        }
    }

    [Fact]
    public void ALaunchCancelsThePreviousRemindersAndSchedulesThree()
    {
        using (var play = new Play())
        {
            // The first launch has nothing to cancel, and "after" counts the launches.
            var printed = play.Do("step 800");
            Assert.DoesNotContain("cancelled", printed);
            Assert.Contains("Notification 2 in 127800 s", printed);
            Assert.Equal(1, PlayerPrefs.GetInt("after"));
            // Turning the Notifier off and on again runs its launch handling a second time.
            play.scene["Notifier"].SetActive(false);
            play.scene["Notifier"].SetActive(true);
            printed = play.Do("step 800");
            // The second launch cancels the earlier reminders before it schedules its own. Id 14
            // shows up in both lists.
            Assert.Contains("Notification 2 cancelled\nNotification 7 cancelled\nNotification 14 cancelled", play.Printed);
            Assert.Contains("Notification 4 in 127800 s: Don't slow down!", printed);
            // 604800 s is 7 days and 1209600 s is 14 days. 127800 s is 35.5 h.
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
            // A flag set before launch is reported at 100 exactly once, even across several
            // screens. A hexaDeath count of 500 earns A20, and A3 is not reported because it was
            // never set.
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

public class BetweenGamesTests
{
    [Fact]
    public void ThePromoPanelLinksOutAndEverySecondCycleShowsAnInterstitial()
    {
        using (var play = new Play())
        {
            // Forty steps after Home are enough to reach the between-games panel.
            play.Do("tap HomeButton", "step 40");
            var shown = play.Do("show");
            Assert.Contains("Interstitial", shown.Split('\n')[0]);
            // With fewer than ten games played, the panel shows the cross-promotion.
            Assert.True(play.Active("DiceDuel"));
            var printed = play.Do("tap DiceDuel", "step 5");
            Assert.Contains("Analytics: event CrossPromo DiceDuel / GoToDiceDuel", printed);
            Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.diceduel", printed);
            Assert.True(play.Active("GameOver"));
            // Right after the promo panel, two runs pass without an ad. The third one plays it and
            // goes straight to game over.
            play.RunIntoAHexagon();
            play.RunIntoAHexagon();
            Assert.DoesNotContain("Unity Ads", play.Printed);
            play.RunIntoAHexagon();
            play.Do("step 10");
            Assert.Contains("Unity Ads: interstitial shown", play.Printed);
            Assert.True(play.Active("GameOver"));
            Assert.False(play.Active("Interstitial"));
        }
    }

    [Fact]
    public void AfterTenGamesThePromoPanelOffersThePurchase()
    {
        using (var play = new Play())
        {
            // Eleven games is more than ten, so the panel offers the purchase and resets the count
            // to 0.
            PlayerPrefs.SetInt("gameCount", 11);
            play.Do("tap HomeButton", "step 40");
            Assert.True(play.Active("Purchase"));
            Assert.False(play.Active("DiceDuel"));
            Assert.Equal(0, PlayerPrefs.GetInt("gameCount"));
        }
    }

    [Fact]
    public void WithoutTheAdFreePurchaseThePremiumButtonOpensThePopUp()
    {
        using (var play = new Play())
        {
            Assert.Contains("IAP: restore, 0 owned", play.Printed);
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "tap Premium", "step 2");
            Assert.True(play.Active("PopUp"));
            play.Do("tap PopUp", "step 2");
            Assert.False(play.Active("PopUp"));
        }
    }

    [Fact]
    public void OnceTheAdFreePurchaseIsRestoredNoAdsNorPopUpShow()
    {
        try
        {
            // The purchase is added before the Play starts so that the launch restore finds it.
            // The list is static and shared between tests, so finally empties it again.
            using (var play = new Play(() => Sdkbox.IAP.purchases.Add("adfree")))
            {
                Assert.Equal(1, PlayerPrefs.GetInt("adFree"));
                play.Do("step 2", "tap HomeButton", "step 10");
                Assert.False(play.Active("Interstitial"));
                Assert.False(play.Active("Premium"));
                Assert.True(play.Active("GameOver"));
                play.Do("tap ShopButton", "step 10", "tap HomeButton", "step 10");
                Assert.DoesNotContain("Unity Ads", play.Printed);
            }
        }
        finally
        {
            Sdkbox.IAP.purchases.Clear();
        }
    }
}

public class SoundTests
{
    [Fact]
    public void MuteAndButtonFeedback()
    {
        using (var play = new Play())
        {
            play.Do("tap HomeButton");
            // A pressed button shrinks to 0.8 and goes back to 1 afterwards.
            Assert.Equal(0.8f, play.scene["HomeButton"].transform.localScale.x, 3);
            Assert.Contains("ButtonSound:click", play.Do("show"));
            // Game over appears on the seventh step after the tap, not the sixth.
            play.Do("step 6");
            Assert.False(play.Active("GameOver"));
            play.Do("step 1");
            Assert.True(play.Active("GameOver"));
            play.Do("step 5", "tap Interstitial", "step 10");
            Assert.Equal(1f, play.scene["HomeButton"].transform.localScale.x, 3);
            play.Do("tap Mute", "step 1");
            Assert.True(play.Active("Muted"));
            Assert.Contains("sounds (paused):", play.Do("show"));
            play.StartRun();
            // A run started while muted earns A17.
            Assert.Equal(1, PlayerPrefs.GetInt("A17"));
        }
    }

    [Fact]
    public void MusicFollowsTheGameState()
    {
        using (var play = new Play())
        {
            var shown = play.Do("step 2", "show");
            // In the menu the base track plays at 0.75 and bass and wah-wah at 0.1. In a run these
            // become 1, 0.9 for ingame, 1 and 0.
            Assert.Contains("Base:base@0.75 Ingame:", shown);
            Assert.Matches("BassnDrum:bassDrum\\d@0.1 WahWah:wahwah@0.1", shown);
            play.StartRun();
            shown = play.Do("step 10", "show");
            Assert.Contains("Base:base@1 Ingame:", shown);
            Assert.Matches("Ingame:ingame\\d@0.9 BassnDrum:bassDrum\\d@1 WahWah:wahwah@0\n", shown);
            Assert.Equal(0, PlayerPrefs.GetInt("A8"));
            // Earned only after a long run: 5800 steps.
            play.Do("step 5800");
            Assert.Equal(1, PlayerPrefs.GetInt("A8"));
        }
    }
}
