using UnityEngine;

/// <summary>
/// On the "SupersonicEvents" object: watchedAD turns true when a rewarded video pays out, and
/// SceneManagerScript then resumes the run.
/// </summary>
public class VideoScript : MonoBehaviour {

	public bool watchedAD;

	void OnEnable() {
		SupersonicEvents.onRewardedVideoAdRewardedEvent += Rewarded;
	}

	void OnDisable() {
		SupersonicEvents.onRewardedVideoAdRewardedEvent -= Rewarded;
	}

	void Rewarded() {
		watchedAD = true;
	}
}
