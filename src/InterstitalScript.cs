/*
 * Slides a promo panel and picks which promo it shows. After more than 10 games, an enable shows
 * Purchase and resets gameCount. Otherwise enables alternate: odd ones show a promo, and even ones
 * set GameOverScript.inter and hide at once. FixedUpdate moves the panel by move per second until
 * y reaches -1 and holds it there until pressed. It hides the panel below -100 or while Game is
 * active.
 */
using UnityEngine;

public class InterstitalScript : MonoBehaviour {

	public float move;
	public bool stay;
	public bool pressed;
	bool pressedIntern;
	int count;
	int inteCount;
	int gameCount;
	public GameObject Game;
	public GameObject GameOver;
	public GameObject Shirt;
	public GameObject DiceDuel;
	public GameObject Kniffel;
	public GameObject Purchase;

	void FixedUpdate() {


		// Once pressed, pressedIntern disables this latch, so the panel moves past -1 again.
		if (transform.localPosition.y <= -1 && !pressedIntern) {
			stay = true;
		}

		if(!stay) {
			transform.localPosition += new Vector3 (0, move, 0) * Time.deltaTime;
		} else {
			transform.localPosition = new Vector3 (0, -1, 20);
		}

		if (transform.localPosition.y < -100 || Game.activeSelf) {
			// Parking at y 200 sets the start point for the next showing.
			transform.localPosition = new Vector3 (0, 200, 20);
			gameObject.SetActive (false);

		}
	}

	void OnEnable() {
		gameCount = PlayerPrefs.GetInt ("gameCount");

		if (gameCount > 10) {
			stay = false;
			pressed = false;
			pressedIntern = false;
			Purchase.SetActive (true);
			DiceDuel.SetActive (false);
			Kniffel.SetActive (false);
			Shirt.SetActive (false);
			PlayerPrefs.SetInt ("gameCount", 0);
		} else {
			count++;
			// inteCount steps 1, 2, 3, 1 on every enable, but only odd enables show a promo. The
			// shown values therefore run 1, 3, 2, repeating: Kniffel or DiceDuel, then Shirt, then
			// Kniffel or DiceDuel.
			inteCount++;
			if (inteCount > 3) {
				inteCount = 1;
			}
			if (count == 1 && !Game.activeSelf) {
				stay = false;
				pressed = false;
				pressedIntern = false;
				Shirt.SetActive (false);
				DiceDuel.SetActive (false);
				Kniffel.SetActive (false);
				Purchase.SetActive (false);
				if (inteCount == 3) {
					Shirt.SetActive (true);
				}
				if (inteCount == 1 || inteCount == 2) {
					if (Application.systemLanguage == SystemLanguage.German) {
						Kniffel.SetActive (true);
					} else {
						DiceDuel.SetActive (true);
					}
				}
			} else if (count == 2 && !Game.activeSelf) {
				count = 0;
				GameOver.GetComponent<GameOverScript> ().inter = true;
				pressing ();
				Shirt.SetActive (false);
				DiceDuel.SetActive (false);
				Kniffel.SetActive (false);
				Purchase.SetActive (false);

				transform.localPosition = new Vector3 (0, 200, 20);
				gameObject.SetActive (false);
			} else {
				transform.localPosition = new Vector3 (0, 200, 20);
				gameObject.SetActive (false);
			}
		}
	}
	public void pressing() {
		stay = false;
		pressed = true;
		pressedIntern = true;
	}

	void OnMouseDown() {
		stay = false;
		pressed = true;
		pressedIntern = true;

	}
}
