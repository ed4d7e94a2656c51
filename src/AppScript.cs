/*
 * Cross-promotion tile. A click first notifies the interstitial component, then, for one of two
 * object names, logs an analytics event and opens the matching external page.
 */
using UnityEngine;

public class AppScript : MonoBehaviour {
    public GoogleAnalyticsV4 googleAnalytics;

    void Start () {
	
	}
	
	void Update () {
	
	}

    void OnMouseDown()
    {
        GameObject.Find("Interstitial").GetComponent<InterstitalScript>().pressing();

        // The object's name picks the target; any other name only triggers the interstitial call.
        if (gameObject.name == "Shirt")
        {
            googleAnalytics.LogEvent("CrossPromo Shirts", "GoToShop", "Amount", 1);
            Application.OpenURL("http://shirts.example/index.php?page=shop&id=studio");
        }

        if (gameObject.name == "DiceDuel")
        {
            googleAnalytics.LogEvent("CrossPromo DiceDuel", "GoToDiceDuel", "Amount", 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.diceduel&hl=en");
        }
    }
}
