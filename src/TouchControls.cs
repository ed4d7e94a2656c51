using UnityEngine;

/// <summary>
/// The two vehicles under "Players". Each time the finger goes down or comes up they cross sides;
/// during a run a cross refills the fuel bar by "lifeGain", and the players climb at speed.
/// </summary>
public class TouchControls : MonoBehaviour {

	public GameObject PlayerA;
	public GameObject PlayerB;
	public GameObject Game;
	public GameObject lifeBar;
	public GameObject Music;
	public GameObject explosion;
	public GameObject perfectRing;
	public float speed;

	public bool left;
	public bool crossed;
	public bool achiev15;
	public int count21;

	bool touching;

	void FixedUpdate() {
		// crossed holds until the next step, for FingerStartScript to count it; PCurrencyScript
		// compares left before and after.
		crossed = false;
		if ((Input.touches.Length > 0) != touching) {
			touching = !touching;
			left = !left;
			crossed = true;
			PlayerA.transform.localPosition = new Vector3 (left ? -2 : 2, 0, 0);
			PlayerB.transform.localPosition = new Vector3 (left ? 2 : -2, 0, 0);
			if (Game.activeSelf) {
				lifeBar.GetComponentInChildren<ParticleSystem> ().startLifetime += PlayerPrefs.GetFloat ("lifeGain");
			}
		}
		if (Game.activeSelf) {
			transform.position += Vector3.up * speed * Time.deltaTime;
		}
	}

	/// <summary>
	/// A hexagon hit: counts for A20, plays the death sound and blows the vehicles up.
	/// </summary>
	public void death() {
		PlayerPrefs.SetInt ("hexaDeath", PlayerPrefs.GetInt ("hexaDeath") + 1);
		Music.GetComponent<SFXScript> ().HexaDeath ();
		Instantiate (explosion, transform.position, Quaternion.identity);
		achiev15 = false;
	}

	public void perfectCross() {
		Instantiate (perfectRing, transform.position, Quaternion.identity);
	}

	// A perfect cross on the low-fuel mark of LifeBarScript.
	public void A11check() {
		if (lifeBar.GetComponentInChildren<ParticleSystem> ().startLifetime <= 0.18f) {
			PlayerPrefs.SetInt ("A11", 1);
		}
	}

	// A perfect cross in a run that no hexagon has ended.
	public void A15check() {
		if (achiev15) {
			PlayerPrefs.SetInt ("A15", 1);
		}
	}

	// Ten perfect crosses with no coin missed; PCurrencyScript resets count21 on a miss.
	public void A21check() {
		count21++;
		if (count21 >= 10) {
			PlayerPrefs.SetInt ("A21", 1);
		}
	}
}
