/*
 * Mirrors achievement flags stored in PlayerPrefs to the platform's social achievement service.
 * FixedUpdate polls a fixed set of keys between "A1" and "A21" each physics step. The first time a
 * key reads 1, it marks the matching slot of achievments (key number minus one) and reports 100
 * percent progress, so each unlock is sent once per component lifetime. It also turns a
 * "hexaDeath" count of 500 or more into the "A20" key, which the same pass then reports. Each
 * public counter method sends a one-step increment through Google Play Games and keeps its own
 * running total in PlayerPrefs.
 */
using UnityEngine;

public class AchievmentScript : MonoBehaviour
{
    /// <summary>
    /// Per-session "already sent" flags, indexed by achievement number minus one, so A20 uses index
    /// 19. They are not saved, so after a reload every stored unlock is reported once more.
    /// </summary>
    public bool[] achievments;
    int hexaDeath;

    void Start()
    {
        // Every slot starts false, which is why a fresh scene re-sends each key that is already 1.
        achievments = new bool[25];
    }

    void FixedUpdate()
    {
        // A missing key reads as 0, so nothing fires until the count is written elsewhere.
        hexaDeath = PlayerPrefs.GetInt("hexaDeath");
        // For example, 499 leaves A20 alone, while 500 writes it. The A20 check runs further down
        // in this same method, so the unlock is reported in the same step.
        if (hexaDeath >= 500)
        {
            PlayerPrefs.SetInt("A20", 1);
        }

        // Each block follows one pattern: if the key equals 1 and the slot is still false, set the
        // slot, then report. The slot is set before the report, so later steps skip it whatever
        // the callback says.
        if (PlayerPrefs.GetInt("A1") == 1)
        {
            if (!achievments[0])
            {
                achievments[0] = true;
                // The value 100 means fully unlocked. The callback is empty, so a failed report is
                // not retried in this session.
                Social.ReportProgress("ACHIEVEMENT_ID_A1", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A2") == 1)
        {
            if (!achievments[1])
            {
                achievments[1] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A2", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A3") == 1)
        {
            if (!achievments[2])
            {
                achievments[2] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A3", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A4") == 1)
        {
            if (!achievments[3])
            {
                achievments[3] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A4", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A5") == 1)
        {
            if (!achievments[4])
            {
                achievments[4] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A5", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A6") == 1)
        {
            if (!achievments[5])
            {
                achievments[5] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A6", 100, (bool success) => { });
            }
        }

        // The numbers 7, 9, 13, 14, 22, 23 and 24 are not polled here; they advance through the
        // counter methods below.
        if (PlayerPrefs.GetInt("A8") == 1)
        {
            if (!achievments[7])
            {
                achievments[7] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A8", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A10") == 1)
        {
            if (!achievments[9])
            {
                achievments[9] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A10", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A11") == 1)
        {
            if (!achievments[10])
            {
                achievments[10] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A11", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A12") == 1)
        {
            if (!achievments[11])
            {
                achievments[11] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A12", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A15") == 1)
        {
            if (!achievments[14])
            {
                achievments[14] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A15", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A16") == 1)
        {
            if (!achievments[15])
            {
                achievments[15] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A16", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A17") == 1)
        {
            if (!achievments[16])
            {
                achievments[16] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A17", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A18") == 1)
        {
            if (!achievments[17])
            {
                achievments[17] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A18", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A19") == 1)
        {
            if (!achievments[18])
            {
                achievments[18] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A19", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A20") == 1)
        {
            if (!achievments[19])
            {
                achievments[19] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A20", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("A21") == 1)
        {
            if (!achievments[20])
            {
                achievments[20] = true;
                Social.ReportProgress("ACHIEVEMENT_ID_A21", 100, (bool success) => { });
            }
        }
    }

    /// <summary>
    /// Sends one increment step to the service, then mirrors the count under the lowercase key
    /// "a7". Starting from an unset key (0), the tenth call marks slot 6. The local count keeps
    /// growing after that.
    /// </summary>
    public void A7()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A7", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a7");
        a = a + 1;
        PlayerPrefs.SetInt("a7", a);
        if (a >= 10)
        {
            achievments[6] = true;
        }
    }

    /// <summary>
    /// Same counting as A7, under "a9"; the 999th call marks slot 8.
    /// </summary>
    public void A9()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A9", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a9");
        a = a + 1;
        PlayerPrefs.SetInt("a9", a);
        if (a >= 999)
        {
            achievments[8] = true;
        }
    }

    /// <summary>
    /// Same counting under "a13"; the third call marks slot 12.
    /// </summary>
    public void A13()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A13", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a13");
        a = a + 1;
        PlayerPrefs.SetInt("a13", a);
        if (a >= 3)
        {
            achievments[12] = true;
        }
    }

    /// <summary>
    /// Same counting under "a14"; the 25th call marks slot 13.
    /// </summary>
    public void A14()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A14", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a14");
        a = a + 1;
        PlayerPrefs.SetInt("a14", a);
        if (a >= 25)
        {
            achievments[13] = true;
        }
    }

    /// <summary>
    /// Same counting under "a22"; call 420 marks slot 21.
    /// </summary>
    public void A22()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A22", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a22");
        a = a + 1;
        PlayerPrefs.SetInt("a22", a);
        if (a >= 420)
        {
            achievments[21] = true;
        }
    }

    /// <summary>
    /// Same counting under "a23"; the tenth call marks slot 22.
    /// </summary>
    public void A23()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A23", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a23");
        a = a + 1;
        PlayerPrefs.SetInt("a23", a);
        if (a >= 10)
        {
            achievments[22] = true;
        }
    }

    /// <summary>
    /// Same counting under "a24"; the tenth call marks slot 23.
    /// </summary>
    public void A24()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_A24", 1, (bool success) => { });
        int a = PlayerPrefs.GetInt("a24");
        a = a + 1;
        PlayerPrefs.SetInt("a24", a);
        if (a >= 10)
        {
            achievments[23] = true;
        }
    }
}
