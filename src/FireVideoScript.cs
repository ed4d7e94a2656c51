/*
 * Offers a rewarded-video continue. If a continue was already used or no video is ready, it
 * presses home at once. Otherwise a press shows the video, sets A16 when the stored score is under
 * 13, and presses home.
 */
using UnityEngine;
public class FireVideoScript : MonoBehaviour {

	public GameObject Scenes;
	public GoogleAnalyticsV4 googleAnalytics;

	void OnEnable() {
		if (Scenes.GetComponent<SceneManagerScript> ().didPlay || !Supersonic.Agent.isRewardedVideoAvailable()) {
			Scenes.GetComponent<SceneManagerScript> ().pressedHome.GetComponent<ButtonScript> ().pressed = true;
		}
	}

	void OnMouseDown() {
		googleAnalytics.LogEvent("Continue", "Video", "Amount", 1);
		if (PlayerPrefs.GetInt ("score") < 13) {
			PlayerPrefs.SetInt ("A16", 1);
		}
		Supersonic.Agent.showRewardedVideo ();
		Scenes.GetComponent<SceneManagerScript> ().pressedHome.GetComponent<ButtonScript> ().pressed = true;
	}
}
