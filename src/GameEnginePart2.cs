/*
 * Runs one play session. A new game resets the score and starts the spawn chain CheckHexa →
 * CreateHexagon → CheckHexa. In it, CheckHexa picks an interval and writes lifeDrain, lifeGain and
 * rndAngle to PlayerPrefs from the score, and CreateHexagon spawns after that interval. A continue
 * restores the stored score and holds until the button starts waiting, which restarts the chain.
 * FixedUpdate accumulates and stores the score and highscore.
 */
using System.Collections;
using UnityEngine.UI;

using UnityEngine;
using System; 
public class GameEnginePart2 : MonoBehaviour {

	public GoogleAnalyticsV4 googleAnalytics;
	public Text scoreText;
	public float score;
	public int highscore;
	/// <summary>
	/// This is the whole-number part of score, and it is what gets shown and stored; for example, a
	/// score of 12.99 gives 12.
	/// </summary>
	int roundScore;

	public bool counting;
	public GameObject player;
	public GameObject[] hexagons;
	public GameObject currency;
	/// <summary>
	/// Next slot in the hexagons pool. It wraps to 0 at 10, so the array needs at least ten
	/// entries.
	/// </summary>
	public int counter;
	public int count;

	public float createHexaY;
	/// <summary>
	/// Seconds per spawn cycle. CreateHexagon waits half of it before the currency and half before
	/// the hexagon; for example, 2.8 gives 1.4 s and 1.4 s.
	/// </summary>
	public float createObstc;

	Color newColor;
	float red;
	float green;
	float blue;

	public GameObject continButton;
	public Text continText;
	public bool wait;

	int gameCount;

	void OnEnable() {
		gameCount = PlayerPrefs.GetInt ("gameCount");
		// Counts games across sessions; InterstitalScript reads this key and resets it.
		gameCount++;
		PlayerPrefs.SetInt ("gameCount", gameCount);
		googleAnalytics.LogScreen("GAME");
		Caching.CleanCache();
		if (GameObject.Find ("Scenes").GetComponent<SceneManagerScript> ().didPlay) {
			// On a continue, drain is zeroed so the bar holds while the button waits, and no
			// spawning starts until waiting calls CheckHexa.
			PlayerPrefs.SetFloat ("lifeDrain", 0);
			PlayerPrefs.SetFloat ("rndAngle", 0);
			continText.text = "Hold and Play";
			continButton.SetActive (true);
			score = PlayerPrefs.GetInt ("score");
			counting = false;
		} else {
			continText.text = "";
			continButton.SetActive (false);
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("addCurr", 0);
			score = 0;
			roundScore = 0;
			counting = true;
			player.GetComponent<TouchControls> ().achiev15 = true;
			CheckHexa ();
		}
		count = UnityEngine.Random.Range (0, 6);
		red = PlayerPrefs.GetFloat ("red1");
		green = PlayerPrefs.GetFloat ("green1");
		blue = PlayerPrefs.GetFloat ("blue1");
		newColor = new Color (red/255f, green/255f, blue/255f, 0.01f);
		scoreText.material.color = newColor;
		for (int a = 0; a < hexagons.Length; a++) {
			hexagons[a].SetActive (false);
		}
	}

	void FixedUpdate() {
		if (continButton.GetComponent<ButtonScript> ().pressed) {
			continButton.GetComponent<ButtonScript> ().pressed = false;
			StartCoroutine (waiting ());
		}
		// Alpha starts at 0.01 and rises 0.03 per step, stopping at 0.31 after ten steps.
		if (newColor.a <= 0.3f) {
			newColor.a += 0.03f;
		}
		newColor = new Color (red/255f, green/255f, blue/255f, newColor.a);
		scoreText.material.color = newColor;
		if (counting) {
			// With a 0.02 s fixed step, 0.018 per step is 0.9 points a second.
			score += 0.018f;
			roundScore = (int) score;
			PlayerPrefs.SetInt ("score", roundScore);

		}
		scoreText.text = roundScore.ToString ();

		highscore = PlayerPrefs.GetInt ("highscore");

		if (highscore < roundScore) {
			highscore = roundScore;
			PlayerPrefs.SetInt ("highscore", highscore);
		}
		Achievments ();
		// Above 250 this runs every step, overriding CheckHexa's values with a new random spawn
		// interval each time, but not while a continue waits for its button or its grace period.
		if (roundScore > 250 && counting && !wait) {
			createObstc = UnityEngine.Random.Range (0.5f, 0.61f);
			PlayerPrefs.SetFloat ("lifeGain", 0.045f);
			PlayerPrefs.SetFloat ("lifeDrain", 0.0016f);
			PlayerPrefs.SetFloat ("rndAngle", 0.5f);
		}
			
	}

	IEnumerator CreateHexagon(){
		yield return new WaitForSeconds (createObstc/2);
		if (roundScore > 20) {
			Instantiate (currency, new Vector3 (0, player.transform.position.y + 35, 0), Quaternion.identity);
		}
		yield return new WaitForSeconds (createObstc/2);
		if (counter >= 10) {
			counter = 0;
		}
		float rndX = UnityEngine.Random.Range (-5f, 6f);
		hexagons [counter].SetActive (true);
		hexagons [counter].transform.position = new Vector3(rndX, player.transform.position.y + 35, -1);
		counter++; 
		CheckHexa ();


	}

	void CheckHexa() {
		// Tiers run in rising order. Each one overrides what lower tiers set, and any value a tier
		// leaves alone keeps the lower setting. At 160, for example, the interval (0.8–1.1 s) and
		// rndAngle 0.48 come from the 150 tier, while lifeDrain 0.0011 and lifeGain 0.054 come
		// from the 120 tier.
		createObstc = 2.8f;
		PlayerPrefs.SetFloat ("lifeDrain", 0.0008f);
		PlayerPrefs.SetFloat ("lifeGain", 0.06f);
		PlayerPrefs.SetFloat ("rndAngle", 0);
		if (roundScore > 10) {
			createObstc = 2.5f;
		}
		if (roundScore > 15) {
			createObstc = 2f;
		}
		if (roundScore > 20) {
			createObstc = 1.2f;
		}
		if (roundScore > 38) {
			createObstc = 1f;
		}
		if (roundScore > 50) {
			PlayerPrefs.SetFloat ("lifeDrain", 0.00095f);
			PlayerPrefs.SetFloat ("lifeGain", 0.058f);
			PlayerPrefs.SetFloat ("rndAngle", 0.14f);
		}
		if (roundScore > 70) {
			createObstc = UnityEngine.Random.Range (1.1f, 1.9f);
		}
		if (roundScore > 90) {
			createObstc = UnityEngine.Random.Range (1f, 1.5f);
			PlayerPrefs.SetFloat ("lifeDrain", 0.001f);
			PlayerPrefs.SetFloat ("lifeGain", 0.055f);
			PlayerPrefs.SetFloat ("rndAngle", 0.3f);
		}
		if (roundScore > 120) {
			createObstc = UnityEngine.Random.Range (0.9f, 1.2f);
			PlayerPrefs.SetFloat ("lifeDrain", 0.0011f);
			PlayerPrefs.SetFloat ("lifeGain", 0.054f);
			PlayerPrefs.SetFloat ("rndAngle", 0.5f);
		}
		if (roundScore > 150) {
			createObstc = UnityEngine.Random.Range (0.8f, 1.1f);
			PlayerPrefs.SetFloat ("rndAngle", 0.48f);
		}
		if (roundScore > 175) {
			createObstc = UnityEngine.Random.Range (0.75f, 0.9f);
			PlayerPrefs.SetFloat ("lifeGain", 0.052f);
			PlayerPrefs.SetFloat ("rndAngle", 0.3f);
		}
		if (roundScore > 195) {
			createObstc = UnityEngine.Random.Range (0.6f, 0.85f);
			PlayerPrefs.SetFloat ("lifeGain", 0.051f);
			PlayerPrefs.SetFloat ("lifeDrain", 0.0012f);
			PlayerPrefs.SetFloat ("rndAngle", 0.43f);
		}
		// Started by name. This call keeps the chain going, since CreateHexagon ends by calling
		// CheckHexa.
		StartCoroutine ("CreateHexagon");

	}

	void Achievments() {
		if (roundScore >= 50) {
			PlayerPrefs.SetInt ("A2", 1);
		}

		if (roundScore >= 125) {
			PlayerPrefs.SetInt ("A3", 1);
		}
		if (roundScore >= 250) {
			PlayerPrefs.SetInt ("A4", 1);
		}

		if (roundScore >= 999) {
			PlayerPrefs.SetInt ("A5", 1);
		}
	}

	IEnumerator waiting() {
		continText.text = "";
		continButton.SetActive (false);
		// wait holds off the above-250 override during the grace period, while counting resumes
		// the score at once.
		wait = true;
		createObstc = 2.8f;
		PlayerPrefs.SetFloat ("lifeDrain", 0);
		PlayerPrefs.SetFloat ("lifeGain", 0.06f);
		PlayerPrefs.SetFloat ("rndAngle", 0);
		counting = true;
		yield return new WaitForSeconds (1.6f);
		yield return new WaitForSeconds (0.5f);
		wait = false;
		PlayerPrefs.SetFloat ("lifeDrain", 0.0008f);
		// After 2.1 s of grace, drain is restored and CheckHexa sets the values for the current
		// score and restarts spawning.
		CheckHexa ();

	}
}
