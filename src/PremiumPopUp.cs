/*
 * Clicking shows the popup; with adFree set, both the popup and this object are hidden on enable
 * and every frame.
 */
using UnityEngine;

public class PremiumPopUp : MonoBehaviour {

	public GameObject popup;

	public bool adFree;


	void OnEnable () {
	
		if (adFree == true)
		{
			popup.SetActive(false);
			gameObject.SetActive(false);
		}
	}

	void Update () {

		if (adFree == true) {
						popup.SetActive (false);
						gameObject.SetActive (false);
				}

	}

	void OnMouseDown(){
	
			popup.SetActive (true);
	
	}

}
