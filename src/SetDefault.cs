/*
 * Seeds PlayerPrefs with the game's defaults on the first run, keyed on a stored start flag, and
 * rewrites two tuning values on every enable.
 */
using UnityEngine;

public class SetDefault : MonoBehaviour
{
    int start;

    void OnEnable()
    {
        start = PlayerPrefs.GetInt("start");
        PlayerPrefs.SetFloat("alphaC", 0.1f);
        PlayerPrefs.SetFloat("lifeTime", 0.3f);
        // A missing start key reads as 0, so this block runs only until start is set to 1;
        // DeleteAll first clears any keys already present.
        if (start == 0)
        {
            
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetFloat("alphaC", 0.1f);
            PlayerPrefs.SetFloat("lifeTime", 0.3f);
            PlayerPrefs.SetString("last", "16");
            PlayerPrefs.SetInt("currency", 0);
            PlayerPrefs.SetInt("addCurr",0);
            PlayerPrefs.SetInt("oldCurrency",0);
            PlayerPrefs.SetInt("price", 20);
            PlayerPrefs.SetFloat("red1", 255);
            PlayerPrefs.SetFloat("green1", 4);
            PlayerPrefs.SetFloat("blue1", 166);
            // 023 is a plain decimal literal in C#, equal to 23.
            PlayerPrefs.SetFloat("red2", 023);
            PlayerPrefs.SetFloat("green2", 252);
            PlayerPrefs.SetFloat("blue2", 254);
            PlayerPrefs.SetFloat("redC", 0);
            PlayerPrefs.SetFloat("greenC", 0);
            PlayerPrefs.SetFloat("blueC", 0);
            PlayerPrefs.SetFloat("redH", 126);
            PlayerPrefs.SetFloat("greenH", 126);
            PlayerPrefs.SetFloat("blueH", 126);
            // These match what ShopButtonScript.SetColor builds by joining the first six defaults
            // without separators, as 255, 4 and 166 give "2554166".
            PlayerPrefs.SetString("trailA", "2554166");
            PlayerPrefs.SetString("trailB", "23252254");
            PlayerPrefs.SetInt("inteCount", 0);
            PlayerPrefs.SetInt("nTake",0);
            PlayerPrefs.SetInt("timeOld",0);
            PlayerPrefs.SetInt("start",1);

        }
           

       
    }
}
