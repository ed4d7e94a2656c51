/*
 * Runs one theme button in the shop, whose object name serves as both its PlayerPrefs ownership
 * key and the stored selection. A short tap applies an owned theme or, with enough currency, buys
 * it. Buying charges the shared price, raises that price by 10 for every theme and logs an
 * analytics event. Applying a theme writes its color values into the keys that colored objects
 * read, and moves the shared selected marker under this button. On enable, the marker is placed
 * under the object named by the stored last selection.
 */
using UnityEngine;

public class ShopButtonScript : MonoBehaviour {

    public GoogleAnalyticsV4 googleAnalytics;
    public int price;
    public int currency;
    public GameObject unlocked;
    public GameObject locked;
    public GameObject selected;
    Color newColor;
    public bool bought;

    /// <summary>
    /// Counts frames of dragging; a release under 15 counts as a tap, and longer presses are
    /// treated as drags and ignored.
    /// </summary>
    public int hold;
    public string last;

    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject b4;

    /// <summary>
    /// Indices 0 to 11 hold color components in 0 to 255, three per layer from 8 to 11, read by
    /// SetShopButtonColor and written out by SetColor.
    /// </summary>
    public int[] values;




    int chooseTweet;

    void OnEnable()
    {
        hold =1 ;
        // Theme 16 is marked owned on every enable, matching the "16" that SetDefault stores as
        // the first selection.
        PlayerPrefs.SetInt("16", 1);
        price = PlayerPrefs.GetInt("price");
        SetActiveColor();
        
    }

    void Update () 
    {
        
        // Refreshed every frame so the purchase check in OnMouseUp compares against the current
        // balance.
        currency = PlayerPrefs.GetInt("currency");

        if(bought)
        {
            unlocked.SetActive(true);
            locked.SetActive(false);
        }
        else{
            unlocked.SetActive(false);
            locked.SetActive(true);
        }

        // Runs after the bought branch, so a stored ownership key wins on the same frame.
        IsEnabled();
       
	}

    void OnMouseDrag()
    {
        hold++;
    }

    void OnMouseUp()
    {
        if(hold < 15 )
        {
             price = PlayerPrefs.GetInt("price");
            // Each release takes at most one of the two branches: an owned theme is applied here,
            // and the purchase below requires bought to be false.
            if(bought)
            {
                
                SetColor();
                hold = 1;
                last = gameObject.name;
                PlayerPrefs.SetString("last", last);
            }
            // Example: with price 20 and currency 50, currency becomes 30, this theme is saved as
            // owned and selected, and the shared price becomes 30 for the next theme.
            if (currency >= price && !bought)
            {
                bought = true;
                currency = currency - price;
                PlayerPrefs.SetInt("currency", currency);
                unlocked.SetActive(true);
                locked.SetActive(false);
    
                SetBought();
                SetColor();
                hold = 1;
                last = gameObject.name;
                PlayerPrefs.SetString("last", last);
                PlayerPrefs.SetInt("price", price+10);
                googleAnalytics.LogEvent("Theme unlocked","Purchased","Amount",1);
                Achievments();
            }
            
        }
        else
        {
            // A long press only resets the counter.
            hold = 0;
        }

    }

    void SetBought()
    {
        // Only names "1" to "32" get an ownership key; any other name stores nothing here.
        if (gameObject.name == "1")
        {
            PlayerPrefs.SetInt("1", 1);
        }
        if (gameObject.name == "2")
        {
            PlayerPrefs.SetInt("2", 1);
        }
        if (gameObject.name == "3")
        {
            PlayerPrefs.SetInt("3", 1);
        }
        if (gameObject.name == "4")
        {
            PlayerPrefs.SetInt("4", 1);
        }
        if (gameObject.name == "5")
        {
            PlayerPrefs.SetInt("5", 1);
        }
        if (gameObject.name == "6")
        {
            PlayerPrefs.SetInt("6", 1);
        }
        if (gameObject.name == "7")
        {
            PlayerPrefs.SetInt("7", 1);
        }
        if (gameObject.name == "8")
        {
            PlayerPrefs.SetInt("8", 1);
        }
        if (gameObject.name == "9")
        {
            PlayerPrefs.SetInt("9", 1);
        }
        if (gameObject.name == "10")
        {
            PlayerPrefs.SetInt("10", 1);
        }
        if (gameObject.name == "11")
        {
            PlayerPrefs.SetInt("11", 1);
        }
        if (gameObject.name == "12")
        {
            PlayerPrefs.SetInt("12", 1);
        }
        if (gameObject.name == "13")
        {
            PlayerPrefs.SetInt("13", 1);
        }
        if (gameObject.name == "14")
        {
            PlayerPrefs.SetInt("14", 1);
        }
        if (gameObject.name == "15")
        {
            PlayerPrefs.SetInt("15", 1);
        }
        if (gameObject.name == "16")
        {
            PlayerPrefs.SetInt("16", 1);
        }
        if (gameObject.name == "17")
        {
            PlayerPrefs.SetInt("17", 1);
        }
        if (gameObject.name == "18")
        {
            PlayerPrefs.SetInt("18", 1);
        }
        if (gameObject.name == "19")
        {
            PlayerPrefs.SetInt("19", 1);
        }
        if (gameObject.name == "20")
        {
            PlayerPrefs.SetInt("20", 1);
        }
        if (gameObject.name == "21")
        {
            PlayerPrefs.SetInt("21", 1);
        }
        if (gameObject.name == "22")
        {
            PlayerPrefs.SetInt("22", 1);
        }
        if (gameObject.name == "23")
        {
            PlayerPrefs.SetInt("23", 1);
        }
        if (gameObject.name == "24")
        {
            PlayerPrefs.SetInt("24", 1);
        }
        if (gameObject.name == "25")
        {
            PlayerPrefs.SetInt("25", 1);
        }
        if (gameObject.name == "26")
        {
            PlayerPrefs.SetInt("26", 1);
        }
        if (gameObject.name == "27")
        {
            PlayerPrefs.SetInt("27", 1);
        }
        if (gameObject.name == "28")
        {
            PlayerPrefs.SetInt("28", 1);
        }
        if (gameObject.name == "29")
        {
            PlayerPrefs.SetInt("29", 1);
        }
        if (gameObject.name == "30")
        {
            PlayerPrefs.SetInt("30", 1);
        }
        if (gameObject.name == "31")
        {
            PlayerPrefs.SetInt("31", 1);
        }
        if (gameObject.name == "32")
        {
            PlayerPrefs.SetInt("32", 1);
        }
        
       
    }

    void SetColor()
    {
        PlayerPrefs.SetFloat("red1", values[0]);
        PlayerPrefs.SetFloat("green1",values[1]);
        PlayerPrefs.SetFloat("blue1",values[2]);
        PlayerPrefs.SetFloat("red2", values[3]);
        PlayerPrefs.SetFloat("green2",values[4]);
        PlayerPrefs.SetFloat("blue2", values[5]);
        PlayerPrefs.SetFloat("redC", values[6]);
        PlayerPrefs.SetFloat("greenC", values[7]);
        PlayerPrefs.SetFloat("blueC", values[8]);
        PlayerPrefs.SetFloat("redH", values[9]);
        PlayerPrefs.SetFloat("greenH", values[10]);
        PlayerPrefs.SetFloat("blueH", values[11]);







        // Components are joined without separators, so 255, 4 and 166 become "2554166".
        string trailA = values[0].ToString() + values[1].ToString() + values[2].ToString();
        string trailB = values[3].ToString() + values[4].ToString() + values[5].ToString();

        PlayerPrefs.SetString("trailA", trailA);
        PlayerPrefs.SetString("trailB",trailB);
        
    

        // Switching the marker off and on gives its scripts a fresh enable pass before it is
        // reparented to this button.
        selected.SetActive(false);
        selected.SetActive(true);
        selected.transform.parent = gameObject.transform;
        selected.transform.localPosition = new Vector3(0, 0, 0);
        selected.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
    }

    void Achievments()
    {
        PlayerPrefs.SetInt("A6", 1);
        GameObject.Find("Achievments").GetComponent<AchievmentScript>().A7();

    }

    void IsEnabled()
    {
        // Ownership only ever turns on here; nothing in this script sets bought back to false.
        if(PlayerPrefs.GetInt(gameObject.name)==1)
        {
            locked.SetActive(false);
            unlocked.SetActive(true);
            bought = true;
        }
    }

    void SetActiveColor()
    {
        last = PlayerPrefs.GetString("last");
        // GameObject.Find matches only active objects, so the selected theme's button must be
        // active when this runs.
        GameObject newLast = GameObject.Find(last);

        selected.SetActive(false);
        selected.SetActive(true);
        selected.transform.parent = newLast.transform;
        selected.transform.localPosition = new Vector3(0, 0, 0);
        selected.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);

    }
}
