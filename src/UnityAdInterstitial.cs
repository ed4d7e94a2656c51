using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// On the "UnityAd" object: shows a Unity Ads interstitial unless the ad-free purchase is owned.
/// </summary>
public class UnityAdInterstitial : MonoBehaviour {

	public bool adFree;

	public void Interstitial() {
		if (!adFree) {
			Advertisement.Show ();
		}
	}
}
