/*
 * Each frame shows the stored price in the colour stored as red2, green2 and blue2 on a 0–255
 * scale, keeping alpha from the previous frame.
 */
using UnityEngine;

public class PriceTextScript : MonoBehaviour {


	private Color newColor;

	private	float red;
	private float green;
	private	float blue;

	private int price;

	// Update is called once per frame
	void Update () {
		red = PlayerPrefs.GetFloat ("red2");
		green = PlayerPrefs.GetFloat ("green2");
		blue = PlayerPrefs.GetFloat ("blue2");
		price = PlayerPrefs.GetInt ("price");
		
		newColor = new Color ((red / 255),(green / 255),(blue / 255),newColor.a);


		// Starting from zero, alpha climbs 0.03 per frame and reaches full in about 34 frames.
		if (newColor.a <= 1) {

			newColor.a += 0.03f;

		}

		gameObject.GetComponent<TextMesh>().color = newColor;
		gameObject.GetComponent<TextMesh>().text = price.ToString ();
	
	}
}
