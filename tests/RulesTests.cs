/*
 * Each test builds its own Play inside a using block, drives a fresh scene with typed commands,
 * and then checks PlayerPrefs keys, component fields and the printed log. Disposing the Play
 * restores the console, and because test parallelization is off for the assembly, no other test
 * swaps the captured output mid-run. A test either sets PlayerPrefs before the scene reacts or
 * writes engine fields during a run, then steps frames so the game picks the change up.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Score bands, game-over buckets, prices, the gift countdown, continue, pages and achievements.</summary>
public class RulesTests
{
    [Fact]
    public void ScoreBandsSetSpawnIntervalDrainGainAndTilt()
    {
        using (var play = new Play())
        {
            play.StartRun();
            // Collisions are off, so no hexagon can end the run during the 190 frames stepped
            // below.
            play.KeepOutOfHexagons();
            var engine = play.Get<GameEnginePart2>("Game");
            Assert.Equal(2.8f, engine.createObstc);
            Assert.Equal(0.0008f, PlayerPrefs.GetFloat("lifeDrain"));
            // The score is written straight into the engine, and 140 frames give it time to move
            // to the next band and spawn a coin.
            engine.score = 55;
            play.Do("step 140");
            Assert.Equal(1f, engine.createObstc);
            Assert.Equal(0.00095f, PlayerPrefs.GetFloat("lifeDrain"));
            Assert.Equal(0.058f, PlayerPrefs.GetFloat("lifeGain"));
            Assert.Equal(0.14f, PlayerPrefs.GetFloat("rndAngle"));
            Assert.NotNull(GameObject.Find("Coin(Clone)"));
            engine.score = 160;
            play.Do("step 50");
            // From score 160 on, createObstc is checked as a range rather than an exact value.
            Assert.InRange(engine.createObstc, 0.8f, 1.1f);
            Assert.Equal(0.0011f, PlayerPrefs.GetFloat("lifeDrain"));
            Assert.Equal(0.054f, PlayerPrefs.GetFloat("lifeGain"));
            Assert.Equal(0.48f, PlayerPrefs.GetFloat("rndAngle"));
            engine.score = 260;
            play.Do("step 1");
            Assert.InRange(engine.createObstc, 0.5f, 0.61f);
            Assert.Equal(0.0016f, PlayerPrefs.GetFloat("lifeDrain"));
            Assert.Equal(0.045f, PlayerPrefs.GetFloat("lifeGain"));
            // Reaching a score of 260 also sets achievement key A4.
            Assert.Equal(1, PlayerPrefs.GetInt("A4"));
        }
    }

    /// <summary>
    /// The rows sit on bucket edges: 20/10 are the top of the lowest buckets, 21/11 the bottom of
    /// the next ones, and 451/201 fall in the open-ended top buckets.
    /// </summary>
    [Theory]
    [InlineData(20, 10, "Score / 0-20", "Perfect Cross / 0-10")]
    [InlineData(21, 11, "Score / 21-50", "Perfect Cross / 11-20")]
    [InlineData(451, 201, "Score / 451+", "Perfect Cross / 201+")]
    public void GameOverLogsScoreAndPerfectCrossBuckets(int score, int perfectCrosses, string scoreEvent, string crossEvent)
    {
        using (var play = new Play())
        {
            PlayerPrefs.SetInt("score", score);
            PlayerPrefs.SetInt("addCurr", perfectCrosses);
            // The buckets come from the score and addCurr keys set just above, not from a played
            // run.
            var printed = play.Do("tap HomeButton", "step 7");
            Assert.Equal(scoreEvent != null ? 1 : 0, CountOf(printed, "event Score /"));
            Assert.Equal(crossEvent != null ? 1 : 0, CountOf(printed, "event Perfect Cross /"));
            if (scoreEvent != null) Assert.Contains(scoreEvent, printed);
            if (crossEvent != null) Assert.Contains(crossEvent, printed);
        }
    }

    /// <summary>
    /// Splitting on a substring gives one more piece than there are matches, so "a event Score / b"
    /// gives 2 pieces and a count of 1.
    /// </summary>
    static int CountOf(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void EachPurchaseRaisesThePriceAndOwnershipOutlastsTheShop()
    {
        using (var play = new Play())
        {
            PlayerPrefs.SetInt("currency", 45);
            // Starting from 45 coins, buying item 1 leaves 25, so the first price is 20 and it
            // then rises to 30.
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "tap ShopButton", "step 10", "tap 1", "step 2");
            Assert.Equal(25, PlayerPrefs.GetInt("currency"));
            Assert.Equal(30, PlayerPrefs.GetInt("price"));
            // Item 2 costs 30 but only 25 coins are left, so it stays unowned and the last
            // selection is still "1".
            play.Do("tap 2", "step 2");
            Assert.Equal(0, PlayerPrefs.GetInt("2"));
            Assert.Equal("1", PlayerPrefs.GetString("last"));
            Assert.Contains("Price: 30", play.Do("show"));
            Assert.True(play.Active("Locked"));
            // Ownership is read again after leaving and reopening the shop; item 16 counts as
            // bought without being bought here.
            play.Do("tap HomeButton", "step 10", "tap ShopButton", "step 10");
            Assert.True(play.Get<ShopButtonScript>("1").bought);
            Assert.True(play.Get<ShopButtonScript>("16").bought);
            Assert.False(play.Get<ShopButtonScript>("2").bought);
        }
    }

    [Fact]
    public void TheGiftCountsDownInHoursThenMinutesAndANewDayMakesItAvailable()
    {
        using (var play = new Play())
        {
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10");
            int now = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
            // Setting oldDay to today keeps the gift on a countdown instead of making it free.
            PlayerPrefs.SetInt("oldDay", DateTime.Now.DayOfYear);
            // Minutes since the gift; the game keeps the time as hour × 100 + minute.
            foreach (var (ago, text) in new[] { (0, " 3H"), (60, " 2H"), (90, "1H"), (122, "58 min"), (165, "15 min") })
            {
                // For example, at 14:30 now is 870; with ago = 90 that gives 780 minutes, stored
                // as 13 × 100 + 0 = 1300.
                PlayerPrefs.SetInt("timeOld", (now - ago) / 60 * 100 + (now - ago) % 60);
                // The texts show a three-hour window: 122 minutes ago leaves 180 − 122 = 58 min,
                // and 165 ago leaves 15 min.
                Assert.Contains("GiftTimer: NEXT GIFT IN  / " + text + "\n", play.Do("step 1", "show"));
            }
            Assert.Contains("nothing to tap: Present", play.Do("tap Present"));
            // A day of year before today makes the gift free at once.
            PlayerPrefs.SetInt("oldDay", DateTime.Now.DayOfYear - 1);
            Assert.Contains("GiftTimer: FREE GIFT!", play.Do("step 1", "show"));
        }
    }

    [Fact]
    public void TheContinueCountdownEndsInGameOverAndAVideoServesOnceARun()
    {
        using (var play = new Play())
        {
            play.RunIntoAHexagon();
            Assert.Contains("GameOver", play.Do("show").Split('\n')[0]);
            // The interstitial brings the game back to the start, so StartRun can begin a second
            // run.
            play.Do("step 20", "tap Interstitial", "step 10");
            play.StartRun();
            play.HitHexagon();
            Assert.Contains("Countdown: 4", play.Do("show"));
            // Sixty frames take the continue countdown from 4 down to 3.
            Assert.Contains("Countdown: 3", play.Do("step 60", "show"));
            play.Do("tap Video", "step 3", "tap ContinueButton", "step 10");
            // After a continue paid by a video, a second hit in the same run goes straight to
            // GameOver with no Continue.
            play.HitHexagon();
            Assert.False(play.Active("Continue"));
            Assert.True(play.Active("GameOver"));
        }
    }

    [Fact]
    public void ShopPagesWrapAround()
    {
        using (var play = new Play())
        {
            play.Do("tap HomeButton", "step 10", "tap Interstitial", "step 10", "tap ShopButton", "step 10");
            // Swiping right from the first page wraps to Page3, and swiping left wraps back to
            // Page1.
            play.Do("swipe right", "step 5");
            Assert.True(play.Active("Page3"));
            play.Do("swipe left", "step 5");
            Assert.True(play.Active("Page1"));
            Assert.False(play.Active("Page3"));
        }
    }

    [Fact]
    public void PerfectCrossAchievementsCheckFuelRunAndStreak()
    {
        using (var play = new Play())
        {
            play.StartRun();
            var touch = play.Get<TouchControls>("Players");
            touch.A11check();
            Assert.Equal(0, PlayerPrefs.GetInt("A11"));
            // A11 is checked against the bar's particle lifetime: it is not set with a full bar,
            // but it is set at 0.18.
            play.scene["Bar"].GetComponent<ParticleSystem>().startLifetime = 0.18f;
            touch.A11check();
            Assert.Equal(1, PlayerPrefs.GetInt("A11"));
            // A21 needs ten calls: nine leave it unset and the tenth sets it.
            for (int i = 0; i < 9; i++) touch.A21check();
            Assert.Equal(0, PlayerPrefs.GetInt("A21"));
            touch.A21check();
            Assert.Equal(1, PlayerPrefs.GetInt("A21"));
            // After death, A15check no longer sets A15.
            touch.death();
            touch.A15check();
            Assert.Equal(0, PlayerPrefs.GetInt("A15"));
        }
    }
}
