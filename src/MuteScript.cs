/*
 * Clicking while unmuted shows the mute object and pauses all audio; disabling this object while
 * muted sets the A17 flag.
 */
using UnityEngine;

public class MuteScript : MonoBehaviour {

	public GameObject mute;
	public GameObject unMute;
	public GameObject GameOver;

	void OnDisable(){
		if (mute.activeSelf) {
			PlayerPrefs.SetInt("A17", 1);
			Debug.Log ("Achievment");
		}
	}
	void OnMouseDown(){	
		if (mute.activeSelf == false) {
			
			mute.SetActive (true);		
			AudioListener.pause = true;
			
			
		}
	
}

}
