/*
 * Continue countdown. On enable it colours the texts from stored palette values, shows the current
 * score and starts a timer at 4.5. Update lowers the timer by 0.019 per frame and displays its
 * whole part. Once that falls below 1, timeOver becomes true and the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueScript : MonoBehaviour {
    public Text cont;
    public Text contCount;
    public Text scoreText;
    int score;
    float count;
    float roundCount;
    Color newColor;
    Color newColor2;
    public bool timeOver;
    int played;




    void OnEnable()
    {
        timeOver = false;
        count = 4.5f;
        roundCount = 4.5f;
        newColor.a = 0.03f;
        // Colours are set only when the texts sit on layers 8 and 11; otherwise the fields keep
        // earlier values.
        if (scoreText.gameObject.layer == 8)
        {
            newColor2 = new Color(PlayerPrefs.GetFloat("red1") / 255, PlayerPrefs.GetFloat("green1") / 255, PlayerPrefs.GetFloat("blue1") / 255, 0.3f);
        }
        if (contCount.gameObject.layer == 11)
        {
            newColor = new Color(PlayerPrefs.GetFloat("redH") / 255, PlayerPrefs.GetFloat("greenH") / 255, PlayerPrefs.GetFloat("blueH") / 255, 1);
        }
        scoreText.GetComponent<TextMesh>().color = newColor2;
        contCount.GetComponent<TextMesh>().color = newColor;
        cont.GetComponent<TextMesh>().color = newColor;

        score = PlayerPrefs.GetInt("score");
        scoreText.GetComponent<TextMesh>().text = score.ToString();
    }

    void Update () {
        if (roundCount < 1)
        {
            timeOver = true;
            gameObject.SetActive(false);
        }
        else
        {
            count = count - 0.019f;
            // Truncation makes 4.5 show as 4. After about 185 frames the count falls under 1 and
            // roundCount becomes 0, so the next frame ends the countdown. The step is per frame,
            // so the duration depends on frame rate.
            roundCount = (int)count;
        }

        contCount.GetComponent<TextMesh>().text = roundCount.ToString();
    }
}
