/*
 * Plays the tutorial and full runs with the seeded scene from Play, then checks positions, HUD
 * text from "show", fuel and PlayerPrefs. Fuel is read from the bar's particle startLifetime. Most
 * tests count fixed frame steps from the moment StartRun's fourth cross begins the run, so timings
 * such as "step 145" or "step 200" depend on that starting point.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial, the run, fuel, coins, hexagons, Continue and game over.</summary>
public class RunTests
{
    /// <summary>
    /// Offsets are measured from the Players' height because the vehicles climb during a run.
    /// </summary>
    static float PlayersY(Play play) { return play.scene["Players"].transform.position.y; }

    [Fact]
    public void TutorialStartsTheRunWithAFullBarAfterFourCrosses()
    {
        using (var play = new Play())
        {
            Assert.Contains("FingerText: Hold and play", play.Do("show"));
            play.Do("tap Thumb", "step 2");
            Assert.Contains("FingerText: CRISS CROSS VEHICLES", play.Do("show"));
            play.Do("hold", "step 2", "release", "step 2", "hold", "step 2");
            // Three crosses are not enough; the fourth release, below, is what starts the run.
            Assert.False(play.Active("Game"));
            play.Do("release", "step 2");
            Assert.Contains("screens: Game Lifebar\n", play.Do("show"));
            Assert.Equal(1, PlayerPrefs.GetInt("A1"));
            // A fresh run starts with a full bar of about 0.33.
            Assert.InRange(play.Fuel, 0.328f, 0.33f);
            play.Do("hold", "step 2", "release", "step 2");
            play.HitHexagon();
            // After game over, the finger has to be tapped again and the same four crosses
            // repeated before Game is active once more.
            play.Do("step 190", "tap Thumb", "step 2", "hold", "step 2", "release", "step 2", "hold", "step 2");
            Assert.False(play.Active("Game"));
            play.Do("release", "step 2");
            Assert.True(play.Active("Game"));
        }
    }

    [Fact]
    public void TheRunCountsTheScoreSpawnsHexagonsAheadAndTheCameraFollows()
    {
        using (var play = new Play())
        {
            play.StartRun();
            // After 145 frames a hexagon is active 33 to 35 units ahead of the players.
            play.Do("step 145");
            var hexagon = play.scene["Hexagon"];
            Assert.True(hexagon.activeSelf);
            Assert.InRange(hexagon.transform.position.y - PlayersY(play), 33f, 35f);
            // After five more frames the score reaches 2, and the highscore key follows it.
            Assert.Contains("Score: 2", play.Do("step 5", "show"));
            Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
            Assert.InRange(play.scene["Camera"].transform.position.y - PlayersY(play), 15f, 29f);
        }
    }

    [Fact]
    public void FuelDrainsCrossesRefillLowFuelWarnsAndAnEmptyBarOpensContinue()
    {
        using (var play = new Play())
        {
            play.StartRun();
            play.KeepOutOfHexagons();
            play.Do("step 100");
            float fuel = play.Fuel;
            // A hundred frames drain the bar from about 0.33 to about 0.25.
            Assert.InRange(fuel, 0.245f, 0.255f);
            play.Do("hold", "step 1");
            // A single cross adds between 0.058 and 0.06 to the fuel.
            Assert.InRange(play.Fuel - fuel, 0.058f, 0.06f);
            play.Do("step 170");
            var shown = play.Do("show");
            // After 170 more frames the low-fuel warning is the first screen listed and its sound
            // has played.
            Assert.Contains("Warning", shown.Split('\n')[0]);
            Assert.Contains("SFX:lowFuelWarning", shown);
            shown = play.Do("step 220", "show");
            Assert.True(play.Active("Continue"));
            Assert.False(play.Active("Game"));
            Assert.Contains("SFX:fuelDeath", shown);
            // An empty bar opens Continue without counting as a hexagon death.
            Assert.Equal(0, PlayerPrefs.GetInt("hexaDeath"));
        }
    }

    [Fact]
    public void APerfectCrossThroughACoinPaysItAndShowsPerfect()
    {
        using (var play = new Play())
        {
            play.StartRun();
            // A score of 21 is set so the run reaches a band where coins spawn.
            play.scene["Game"].GetComponent<GameEnginePart2>().score = 21;
            GameObject coin = null;
            // The loop steps up to 400 frames until a coin is within 1 unit above the players, so
            // the next cross passes through it.
            for (int i = 0; i < 400 && (coin == null || coin.transform.position.y - PlayersY(play) > 1); i++)
            {
                play.Do("step 1");
                coin = GameObject.Find("Coin(Clone)");
            }
            var printed = play.Do("hold", "step 2");
            Assert.Equal(1, PlayerPrefs.GetInt("currency"));
            Assert.Equal(1, PlayerPrefs.GetInt("addCurr"));
            Assert.False(coin.activeInHierarchy);
            Assert.True(play.Active("Perfect"));
            Assert.True(play.Active("PerfectRing(Clone)"));
            Assert.Contains("ACHIEVEMENT_ID_A22 +1", printed);
            Assert.Equal(1, PlayerPrefs.GetInt("A15"));
            // The perfect cross also adds one to count21, the counter behind A21.
            Assert.Equal(1, play.scene["Players"].GetComponent<TouchControls>().count21);
        }
    }

    [Fact]
    public void AHexagonHitExplodesPlaysTheDeathSoundAndOpensContinue()
    {
        using (var play = new Play())
        {
            play.StartRun();
            play.HitHexagon();
            Assert.True(play.Active("Continue"));
            Assert.False(play.Active("Game"));
            Assert.True(play.Active("Explosion(Clone)"));
            Assert.Equal(1, PlayerPrefs.GetInt("hexaDeath"));
            Assert.False(play.scene["Players"].GetComponent<TouchControls>().achiev15);
            var shown = play.Do("show");
            Assert.Contains("SFX:hexaDeath", shown);
            // The base is not shown at the moment of the hit; it appears after 70 frames, by which
            // time the explosion is gone.
            Assert.DoesNotContain("Base:", shown);
            Assert.Contains("Base:base", play.Do("step 70", "show"));
            Assert.False(play.Active("Explosion(Clone)"));
        }
    }

    [Fact]
    public void ARewardedVideoResumesTheRunWithItsScore()
    {
        using (var play = new Play())
        {
            play.StartRun();
            // Two hundred frames give a score of 3 before the hit, and the Continue screen shows
            // that score.
            play.Do("step 200");
            play.HitHexagon();
            Assert.Contains("ContinueScore: 3", play.Do("show"));
            var printed = play.Do("tap Video", "step 2");
            Assert.Contains("Supersonic: rewarded video started", printed);
            Assert.Equal(1, PlayerPrefs.GetInt("A16"));
            var shown = play.Do("show");
            Assert.Contains("screens: Game Lifebar\n", shown);
            Assert.Contains("Score: 3", shown);
            Assert.Contains("ContinueText: Hold and Play", shown);
            play.Do("step 50");
            // The video refills the bar, and 50 frames later it is still between 0.32 and 0.33.
            Assert.InRange(play.Fuel, 0.32f, 0.33f);
            // The run goes on from the kept score, so the next point gives 4.
            play.Do("tap ContinueButton", "step 80");
            Assert.Contains("Score: 4", play.Do("show"));
        }
    }

    [Fact]
    public void GameOverCountsTheCoinsUpReportsTheScoreAndLogsItsBuckets()
    {
        using (var play = new Play())
        {
            play.StartRun();
            play.Do("step 100");
            // These keys are set just before the hit, so the game-over screen uses them: addCurr 3
            // becomes the bonus and currency 7 is the total it counts up to.
            PlayerPrefs.SetInt("currency", 7);
            PlayerPrefs.SetInt("addCurr", 3);
            PlayerPrefs.SetInt("oldCurrency", 4);
            play.HitHexagon();
            var printed = play.Do("step 200");
            Assert.Contains("Play Games: score 1 to YOUR_LEADERBOARD_ID", printed);
            Assert.Contains("Analytics: event Score / 0-20", printed);
            Assert.Contains("Analytics: event Perfect Cross / 0-10", printed);
            var shown = play.Do("show");
            Assert.Contains("screens: Thumb Buttons TopButtons GameOver Bonus", shown);
            Assert.Contains("FinalScore: 1", shown);
            Assert.Contains("BonusCount: 3", shown);
            // Two hundred frames after the hit, the coin total is not yet shown.
            Assert.DoesNotContain("CurrencyCount", shown);
            Assert.Contains("Highscore: HIGHSCORE: 1", shown);
            var highscore = play.scene["Highscore"].GetComponent<TextMesh>();
            int size = highscore.fontSize;
            play.Do("step 250");
            // The highscore text changes font size after another 250 frames, and by then the coin
            // total reads 7.
            Assert.NotEqual(size, highscore.fontSize);
            Assert.Contains("CurrencyCount: 7", play.Do("show"));
        }
    }
}
