/*
 * Signs in to Google Play Games when enabled. From Update, it opens the achievements or
 * leaderboard screen when the matching button's pressed flag is set, signing in again first.
 * ReportHighScore submits a score.
 */
using UnityEngine;
using GooglePlayGames; // needed to intergrate GPGS (Google Play Game services)
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GPlayScript : MonoBehaviour {

	public GameObject achiev;
	public GameObject leadb;

	void OnEnable() {
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				Debug.Log("YES logged in");
			}else{
				Debug.Log("NO didnt lgo in");
			}
		});
	}

	void Update() {

		if (achiev.GetComponent<ButtonScript> ().pressed) {
			// The flag is cleared first so that one press opens the screen once. The show call
			// follows Authenticate directly rather than waiting inside its callback.
			achiev.GetComponent<ButtonScript> ().pressed = false;
			PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => {
				if(success){
					Debug.Log("YES logged in");
				}else{
					Debug.Log("NO didnt lgo in");
				}
			});
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}

		if (leadb.GetComponent<ButtonScript> ().pressed) {
			leadb.GetComponent<ButtonScript> ().pressed = false;
			PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => {
				if(success){
					Debug.Log("YES logged in");
				}else{
					Debug.Log("NO didnt lgo in");
				}
			});
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
	}

	public void ReportHighScore(int highscore) {
		Debug.Log ("REPORTED");
		// The result callback is empty, so the outcome is not checked here.
		Social.ReportScore(highscore, "YOUR_LEADERBOARD_ID", (bool sucess) => {});

	}
}
