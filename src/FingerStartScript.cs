/*
 * Runs the start screen and the first moments of a run. OnEnable resets the screen and reads the
 * text colour (0–255 values in PlayerPrefs, divided by 255 later). A press on the collider sets
 * firstTouch and starts the endless Cross arrow animation. From then on, FixedUpdate hides the
 * start UI and polls the Players object's TouchControls.crossed flag, giving the life bar more
 * lifetime for each crossing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class FingerStartScript : MonoBehaviour {

	public GoogleAnalyticsV4 googleAnalytics;
	public bool thumb;
	public GameObject ArrowLeft;
	public GameObject ArrowRight;
	public GameObject Buttons;
	public GameObject Players;

	public GameObject Hold;
	public GameObject Title;
	public GameObject titlePic;
	public GameObject lifeBar;
	public GameObject TopButtons;
	public GameObject gameOver;
	public GameObject fuel;
	public Text fingerText;

	Color newColor;
	float red;
	float green;
	float blue;

	public bool firstTouch;
	public bool firstCross;
	int crossed;

	float opac;

	void OnEnable() {
		googleAnalytics.LogEvent("Replay", "ButtonPressed", "Amount", 1);
		gameObject.GetComponent<CircleCollider2D> ().enabled = true;
		fuel.SetActive (false);
		lifeBar.SetActive (false);
		TopButtons.SetActive (true);
		thumb = false;
		titlePic.SetActive (true);
		fingerText.text = "Hold and play";
		red = PlayerPrefs.GetFloat ("red2");
		green = PlayerPrefs.GetFloat ("green2");
		blue = PlayerPrefs.GetFloat ("blue2");

		firstTouch = false;
		firstCross = false;
		Hold.SetActive (true);
		opac = 0;
		fingerText.fontSize = 23;
		fingerText.rectTransform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
		fingerText.rectTransform.localPosition = new Vector3 (-301.7f, -355, 5);
		ArrowLeft.SetActive (false);
		ArrowRight.SetActive (false);
		crossed = 0;

	}
		
	void FixedUpdate() {
		if (opac <= 0.3f) {
			opac += 0.005f;
		}
		newColor = new Color (red / 255f, green / 255f, blue / 255f, 1);
		fingerText.material.color = newColor;
		if (firstTouch) {
			Hold.SetActive (false);
			titlePic.SetActive (false);

			TopButtons.SetActive (false);
			gameOver.SetActive (false);
			lifeBar.SetActive (true);
			if (Players.GetComponent<TouchControls> ().crossed) {
				// The check runs before crossed++, so it fires on the fourth crossing: the counts
				// go 0, 1, 2, 3, and the fourth sees 3.
				if (crossed == 3) {
					thumb = true;
					PlayerPrefs.SetInt ("A1", 1);
				}
				// Starting from the 0.1 set in OnMouseDown, one crossing gives 0.16; clearing the
				// flag below makes each crossing count once.
				lifeBar.GetComponentInChildren<ParticleSystem> ().startLifetime += 0.06f;
				crossed++;
				Players.GetComponent<TouchControls> ().crossed = false;
			}
		}

		if (firstCross) {
			Hold.SetActive (true);
			thumb = true;
		}
	}

	void OnMouseDown() {
		PlayerPrefs.SetInt ("A1", 1);
		Buttons.SetActive (false);
		firstTouch = true;
		StartCoroutine (Cross ());
		// lifeBar is off until the next FixedUpdate (OnEnable turned it off).
		lifeBar.GetComponentInChildren<ParticleSystem> (true).startLifetime = 0.1f;
		// Disabling the collider stops a second press from starting another Cross chain.
		gameObject.GetComponent<CircleCollider2D> ().enabled = false;
	}
		
	/// <summary>
	/// Each half runs 50 waits of at least 0.0175 s, about 0.9 s. For 40 steps one arrow shows; for
	/// the last 10, both arrows get alpha 0.3 and that arrow hides. The final call starts a fresh
	/// copy, so this repeats until the object is deactivated, which stops its coroutines.
	/// </summary>
	IEnumerator Cross() {
		fuel.SetActive (true);
		fingerText.fontSize = 15;
		fingerText.rectTransform.localPosition = new Vector3 (-305.2f, -338.09f, 5);
		fingerText.text = "CRISS CROSS VEHICLES \n                                 TO FILL UP";
		for (int a = 0; a < 50; a++) {
			if (a < 40) {
				ArrowRight.SetActive (false);
				ArrowLeft.SetActive (true);
			} else {
				ArrowLeft.GetComponent<SetColorScript> ().newColor.a = 0.3f;
				ArrowRight.GetComponent<SetColorScript> ().newColor.a = 0.3f;
				ArrowLeft.SetActive (false);
			}
			yield return new WaitForSeconds (0.0175f);
		}

		for (int a = 0; a < 50; a++) {
			if (a < 40) {
				ArrowLeft.SetActive (false);
				ArrowRight.SetActive (true);
			} else {
				ArrowRight.GetComponent<SetColorScript> ().newColor.a = 0.3f;
				ArrowLeft.GetComponent<SetColorScript> ().newColor.a = 0.3f;
				ArrowRight.SetActive (false);
			}
			yield return new WaitForSeconds (0.0175f);
		}
		StartCoroutine (Cross ());


	}
}
