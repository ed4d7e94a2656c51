/*
 * Copies the main life bar's startLifetime into the second bar every step. While Game is active,
 * it also stores that value as "lifeTime" in PlayerPrefs. The object hides itself once game over
 * or continue shows. It also fades the Perfect label and repeats a fuel warning while the lifetime
 * is at or below 0.18.
 */
using System.Collections;
using UnityEngine;

public class LifeBarScript : MonoBehaviour {

	public GameObject warning;
	public ParticleSystem lifebar;
	public ParticleSystem lifebar2;
	public GameObject game;
	public GameObject gameover;
	public GameObject contin;
	public GameObject Perfect;
	float lifeTime;
	float lifeDrain;
	float alpha;

	bool warn;

	void OnEnable() {
		PlayerPrefs.SetFloat ("lifeTime", 0.3f);
	}

	void FixedUpdate() {
		lifebar2.startLifetime = lifebar.startLifetime;

		if (game.activeSelf) {

				lifeTime = lifebar.startLifetime;
				PlayerPrefs.SetFloat ("lifeTime", lifeTime);
			lifebar2.startLifetime = lifebar.startLifetime;
		}

		if (gameover.activeSelf || contin.activeSelf) {
			gameObject.SetActive (false);
		}

		if (Perfect.activeSelf) {
			// From alpha 1, fading by 0.018 per step takes about 56 steps; perfect() resets the
			// alpha to 1.
			alpha -= 0.018f;
			Perfect.GetComponent<SetColorScript> ().newColor.a = alpha;
		}
		if (!Perfect.activeSelf) {
			alpha = 1f;
		}
		if (lifebar.startLifetime <= 0.18 && game.activeSelf) {
			// warn starts the warning once on entering the low range instead of restarting it
			// every step.
			if (!warn) {
				warn = true;
				StopCoroutine ("FuelWarning");
				StartCoroutine ("FuelWarning");
			}
		} else {
			warning.SetActive (false);
			warn = false;
			StopCoroutine ("FuelWarning");
		}
	}

	IEnumerator FuelWarning() {
		warn = true;
		warning.SetActive (true);
		warning.GetComponent<SetColorScript> ().newColor.a = 0.1f;
		yield return new WaitForSeconds (0.8f);

		// Started by name, so that the chain can be stopped by name.
		if (warn) {
			StartCoroutine ("FuelWarning");
		} else {
			StopCoroutine (FuelWarning ());
		}
	}

	public void perfect() {
		alpha = 1f;
		Perfect.SetActive (true);
	}
}
