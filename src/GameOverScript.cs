/*
 * Shows the end-of-round screen. OnEnable fires a pending interstitial when InterstitalScript has
 * set inter, and clears the continue and ad flags. It then reads score, highscore and currency
 * from PlayerPrefs, logs bucketed analytics, colours the texts and reports the score. Update
 * counts the shown currency up by one per frame from the stored oldCurrency while currAdd's adding
 * flag is set, and pulses the highscore text after a new record.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOverScript : MonoBehaviour {

	public GoogleAnalyticsV4 googleAnalytics;
	public GameObject Interstitial;
	public GameObject GPlay;

	public bool newHigh;
	public bool addSize;
	public GameObject Buttons;
	/// <summary>
	/// Static, so one value is shared by all instances and visible to other classes.
	/// </summary>
	public static int currency;
	int oldCurrency;
	int addCurr;
	public Text currencyCount;
	public Text scoreText;
	public Text highscoreText;
	public Text currencyText;
	public GameObject currAdd;

	int score;
	public int highscore;
	int oldHighscore;


	Color newColorC;
	Color newColorS;
	Color newColorH;
	float red;
	float green;
	float blue;

	public bool firstOver;

	public bool inter;

	void OnEnable() {
		googleAnalytics.LogScreen ("GAME OVER");
		if (inter) {
			Interstitial.GetComponent<UnityAdInterstitial> ().Interstitial ();
			inter = false;
		}
		GameObject.Find ("SupersonicEvents").GetComponent<VideoScript> ().watchedAD = false;
		GameObject.Find ("Scenes").GetComponent<SceneManagerScript> ().didPlay = false;
		highscore = PlayerPrefs.GetInt ("highscore");
		oldHighscore = PlayerPrefs.GetInt ("oldHighscore");

		newHigh = false;
		// Alpha 0 leaves a text invisible unless the layer checks below give it a stored colour.
		newColorC = new Color (newColorC.r, newColorC.g, newColorC.b, 0);
		newColorS = new Color (newColorS.r, newColorS.g, newColorS.b, 0);
		newColorH = new Color (newColorH.r, newColorH.g, newColorH.b, 0);

		Buttons.SetActive (true);

		score = PlayerPrefs.GetInt ("score");
		currency = PlayerPrefs.GetInt ("currency");
		addCurr = PlayerPrefs.GetInt ("addCurr");
		// Analytics runs before the rounding below, so it logs the raw addCurr.
		Analytics ();

		// Odd values round up to even, so 7 becomes 8. With currency 8 and addCurr 4, oldCurrency
		// is 4 and currAdd is shown for the gain. These rounded values only decide currAdd here;
		// Update reads currency again from PlayerPrefs.
		if (currency % 2 != 0) {
			currency++;
		}
		if (addCurr % 2 != 0) {
			addCurr++;
		}
		oldCurrency = currency - addCurr;

		if (oldCurrency < currency) {
			currAdd.SetActive (true);
		} else {
			// With no gain, currAdd stays hidden and adding is set directly; Update needs adding
			// to count up.
			currAdd.GetComponent<CurrencyTrapezScript> ().adding = true;
		}
			
		if (firstOver) {
			firstOver = false;
		}
		// oldHighscore is saved once beaten, so the pulse runs only on the game over that set the
		// record.
		if (highscore > oldHighscore) {
			oldHighscore = highscore;
			newHigh = true;
			PlayerPrefs.SetInt ("oldHighscore", oldHighscore);
		}

		// Stored colours apply only on the expected layers: 8 for the score text, 9 for the
		// currency count, and 11 for the highscore.
		if (scoreText.gameObject.layer == 8) {
			red = PlayerPrefs.GetFloat ("red1");
			green = PlayerPrefs.GetFloat ("green1");
			blue = PlayerPrefs.GetFloat ("blue1");
			newColorS = new Color (red / 255f, green / 255f, blue / 255f, 1);
		}
		if (currencyCount.gameObject.layer == 9) {
			red = PlayerPrefs.GetFloat ("red2");
			green = PlayerPrefs.GetFloat ("green2");
			blue = PlayerPrefs.GetFloat ("blue2");
			newColorC = new Color (red / 255f, green / 255f, blue / 255f, 1);

		}
		if (highscoreText.gameObject.layer == 11) {
			red = PlayerPrefs.GetFloat ("redH");
			green = PlayerPrefs.GetFloat ("greenH");
			blue = PlayerPrefs.GetFloat ("blueH");
			newColorH = new Color (red / 255f, green / 255f, blue / 255f, 1);

		}

		scoreText.GetComponent<TextMesh> ().color = newColorS;
		currencyText.GetComponent<TextMesh> ().color = newColorS;
		currencyCount.GetComponent<TextMesh> ().color = newColorC;
		highscoreText.GetComponent<TextMesh> ().color = newColorH;

		// The round's score, not the highscore, is what gets reported.
		GPlay.GetComponent<GPlayScript> ().ReportHighScore (score);
	
	}

	void Update() {
		currency = PlayerPrefs.GetInt ("currency");
		oldCurrency = PlayerPrefs.GetInt ("oldCurrency");
		currencyCount.GetComponent<TextMesh>().text = oldCurrency.ToString ();

		// The count climbs one per frame: with oldCurrency 14 and currency 20, it shows 14 to 19
		// over six frames, then 20. Otherwise both keys are set to currency.
		if (oldCurrency < currency && currAdd.GetComponent<CurrencyTrapezScript> ().adding) {
			oldCurrency += 1;
			PlayerPrefs.SetInt ("oldCurrency", oldCurrency);
		} else {
			oldCurrency = currency;
			PlayerPrefs.SetInt ("currency", oldCurrency);
			PlayerPrefs.SetInt ("oldCurrency", currency);
		}

		scoreText.GetComponent<TextMesh>().text = score.ToString ();
		highscoreText.GetComponent<TextMesh>().text = "HIGHSCORE: " + highscore.ToString ();
		if (newHigh) {
			highscoreText.GetComponent<TextMesh>().text = "HIGHSCORE: " + highscore.ToString ();
			// The size grows from 60 or below and shrinks from 85 or above, keeping its direction
			// in between, so it swings between 60 and 85.
			if (highscoreText.GetComponent<TextMesh> ().fontSize <= 60) {
				addSize = true;
			}

			if (highscoreText.GetComponent<TextMesh> ().fontSize >= 85) {
				addSize = false;
			}
			if (addSize) {
				highscoreText.GetComponent<TextMesh> ().fontSize++;
			}
			if (!addSize) {
				highscoreText.GetComponent<TextMesh> ().fontSize--;
			}
				
		}

	}

	void Analytics() {
		// Buckets have inclusive upper bounds and neither list leaves a gap, so each call logs
		// exactly one score event and one Perfect Cross event.
		if (score <= 20) {
			googleAnalytics.LogEvent("Score", "0-20", "Amount", 1);
		}
		if (score > 20 && score <= 50) {
			googleAnalytics.LogEvent("Score", "21-50", "Amount", 1);
		}
		if (score > 50 && score <= 70) {
			googleAnalytics.LogEvent("Score", "51-70", "Amount", 1);
		}
		if (score > 70 && score <= 100) {
			googleAnalytics.LogEvent("Score", "71-100", "Amount", 1);
		}
		if (score > 100 && score <= 130) {
			googleAnalytics.LogEvent("Score", "101-130", "Amount", 1);
		}
		if (score > 130 && score <= 160) {
			googleAnalytics.LogEvent("Score", "131-160", "Amount", 1);
		}
		if (score > 160 && score <= 190) {
			googleAnalytics.LogEvent("Score", "161-190", "Amount", 1);
		}
		if (score > 190 && score <= 225) {
			googleAnalytics.LogEvent("Score", "191-225", "Amount", 1);
		}
		if (score > 225 && score <= 275) {
			googleAnalytics.LogEvent("Score", "226-275", "Amount", 1);
		}
		if (score > 275 && score <= 350) {
			googleAnalytics.LogEvent("Score", "276-350", "Amount", 1);
		}
		if (score > 350 && score <= 450) {
			googleAnalytics.LogEvent("Score", "351-450", "Amount", 1);
		}
		if (score > 450) {
			googleAnalytics.LogEvent("Score", "451+", "Amount", 1);
		}
		if (addCurr <= 10) {
			googleAnalytics.LogEvent("Perfect Cross", "0-10", "Amount", 1);
		}
		if (addCurr > 10 && addCurr <= 20) {
			googleAnalytics.LogEvent("Perfect Cross", "11-20", "Amount", 1);
		}
		if (addCurr > 20 && addCurr <= 40) {
			googleAnalytics.LogEvent("Perfect Cross", "21-40", "Amount", 1);
		}
		if (addCurr > 40 && addCurr <= 60) {
			googleAnalytics.LogEvent("Perfect Cross", "41-60", "Amount", 1);
		}
		if (addCurr > 60 && addCurr <= 80) {
			googleAnalytics.LogEvent("Perfect Cross", "61-80", "Amount", 1);
		}
		if (addCurr > 80 && addCurr <= 100) {
			googleAnalytics.LogEvent("Perfect Cross", "81-100", "Amount", 1);
		}
		if (addCurr > 100 && addCurr <= 150) {
			googleAnalytics.LogEvent("Perfect Cross", "101-150", "Amount", 1);
		}
		if (addCurr > 150 && addCurr <= 200) {
			googleAnalytics.LogEvent("Perfect Cross", "151-200", "Amount", 1);
		}
		if (addCurr > 200) {
			googleAnalytics.LogEvent("Perfect Cross", "201+", "Amount", 1);
		}
	}
		

}
