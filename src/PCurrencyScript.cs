/*
 * Pays one currency when the player switches side while inside this object's trigger, then removes
 * the object. OnEnable finds the player, game, life bar and music objects by name. Update fades
 * the label, and removes the object once the player is far past it or the game is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PCurrencyScript : MonoBehaviour {

	private GameObject Player;
	private GameObject Game;
	private GameObject lifeBar;
	private GameObject Music;
	public GameObject PCtext;
	private int currency;
	private bool crossy;
	private bool left;
	private bool decrease;
	private TouchControls touch;
	private int addCurr;


	void OnEnable() {
		Player = GameObject.Find("Players");
		touch = Player.GetComponent<TouchControls>();
		Game = GameObject.Find("Game");
		lifeBar = GameObject.Find("Lifebar");
		Music = GameObject.Find("Music");
	}

	// Update is called once per frame
	void Update () {

		// Once the player is less than 10 units below, fading starts and, since decrease is never
		// cleared, continues every frame.
		if (Player.transform.position.y-gameObject.transform.position.y > -10) {
			decrease = true;
		}
		if (decrease == true) {
			PCtext.GetComponent<SetColorScript>().newColor.a-= 0.055f;
		}

		if (Player.transform.position.y-gameObject.transform.position.y > 4) {
			touch.count21 = 0;
		}
		if (Player.transform.position.y-gameObject.transform.position.y > 25 || !Game.activeSelf) {
			Music.GetComponent<SFXScript>().perfect = false;
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "playerPink" || other.gameObject.tag == "playerBlue"){

			crossy = true;
			// The side at entry is kept so OnTriggerStay can spot a side change made inside the
			// trigger.
			left = touch.left;
			Debug.Log ("Enter");
		}
	}
		void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "playerPink" || other.gameObject.tag == "playerBlue"){
			
			
			if (crossy == true && left != touch.left) {
				crossed();
			}
			
		}
	}

	void crossed() {
		Music.GetComponent<SFXScript>().perfect = true;
		touch.A11check ();
		touch.A15check ();
		touch.A21check ();
		touch.perfectCross ();
		GameObject.Find ("Achievments").GetComponent<AchievmentScript> ().A22 ();
		lifeBar.GetComponent<LifeBarScript> ().perfect ();
		// Missing keys read as 0, so a first award stores 1 in both currency and addCurr.
		currency = PlayerPrefs.GetInt("currency");
		currency+=1;
		addCurr = PlayerPrefs.GetInt ("addCurr");
		addCurr += 1;
		PlayerPrefs.SetInt ("addCurr", addCurr);
		PlayerPrefs.SetInt ("currency", currency);
		crossy = false;
		// Destroying here stops one crossing from paying twice.
		Destroy (gameObject);
	}


}
