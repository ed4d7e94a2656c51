/*
 * Shows the player's currency on the shop screen in the second stored color, fading it in from a
 * low alpha each time the shop opens. It also plays an interstitial on alternate closings of the
 * shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScreenScript : MonoBehaviour {
    public GoogleAnalyticsV4 googleAnalytics;
    Color newColor;
    float red;
    float green;
    float blue;
    public Text currencyText;
    public int currency;
    int counter;
    public GameObject Interstitial;

    


    void OnEnable()
    {
        PlayerPrefs.SetInt("addCurr", 0);
        googleAnalytics.LogScreen("SHOP");       
        newColor.a = 0.03f;

    }

    void OnDisable()
    {
        int start = PlayerPrefs.GetInt("shopStart");


        // shopStart is 0 until the first close ends, so that close shows no ad; after it, counter
        // runs 1 then 2, showing the ad at 1 and wrapping at 2, and it is kept only in memory.
        if (start == 1)
        {

            
            counter++;
            
            if (counter == 1)
            {
                Interstitial.GetComponent<UnityAdInterstitial>().Interstitial();
            }
                
            if(counter == 2)
            {
                counter = 0;
            }
        }
        PlayerPrefs.SetInt("shopStart", 1);
        
    }


    void FixedUpdate()
    {
        red = PlayerPrefs.GetFloat("red2");
        green = PlayerPrefs.GetFloat("green2");
        blue = PlayerPrefs.GetFloat("blue2");
        newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);

        

        if (newColor.a <= 1)
        {
            newColor.a += 0.03f;
        }

        currency = PlayerPrefs.GetInt("currency");

        if(currency == 0)
        {
            // Checked every step, so any moment at a zero balance on this screen sets A19.
            PlayerPrefs.SetInt("A19", 1);
        }

        currencyText.GetComponent<TextMesh>().color = newColor;
        currencyText.GetComponent<TextMesh>().text = currency.ToString();
    }
}
