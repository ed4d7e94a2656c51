/*
 * Colors an object's material every frame from a stored color set chosen by its layer, so shop
 * choices show at once, and fades it in from a low alpha after each enable. Layers 8, 9, 10 and 11
 * read the 1, 2, C and H keys; stored values run 0 to 255 and are divided by 255, so 126 becomes
 * about 0.49.
 */
using UnityEngine;

public class SetColorScript : MonoBehaviour
{

    public Color newColor;

    public float red;
    public float green;
    public float blue;
    void Awake()
    {
        newColor.a = 0.03f;
    }

    void OnEnable()
    {
        newColor.a = 0.03f;
    }
    void Update()
    {

        // Border is forced fully opaque on every frame before the fade step.
        if (gameObject.name == "Border")
        {
            newColor.a = 1f;
        }

        if (gameObject.layer == 8)
        {
            red = PlayerPrefs.GetFloat("red1");
            green = PlayerPrefs.GetFloat("green1");
            blue = PlayerPrefs.GetFloat("blue1");
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }

        if (gameObject.layer == 9)
        {
            red = PlayerPrefs.GetFloat("red2");
            green = PlayerPrefs.GetFloat("green2");
            blue = PlayerPrefs.GetFloat("blue2");
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }
        if (gameObject.layer == 10)
        {
            red = PlayerPrefs.GetFloat("redC");
            green = PlayerPrefs.GetFloat("greenC");
            blue = PlayerPrefs.GetFloat("blueC");
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }
        if (gameObject.layer == 11)
        {
            red = PlayerPrefs.GetFloat("redH");
            green = PlayerPrefs.GetFloat("greenH");
            blue = PlayerPrefs.GetFloat("blueH");
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }
        // Cube-tagged objects skip the fade and keep their alpha; others gain 0.03 per frame
        // unless named Warning, and warning-tagged objects gain a further 0.015.
        if (gameObject.tag != "cube")
        {
            if (newColor.a <= 1 && gameObject.name != "Warning")
            {
                newColor.a += 0.03f;
            }
            if(newColor.a <= 1 && gameObject.tag == "warning")
            {
                newColor.a += 0.015f;
            }
            else if (newColor.a >= 0.4f && gameObject.tag == "warning")
            {
                newColor.a = 0.4f;
            }
            
        }

         
        GetComponent<Renderer>().material.color = newColor;


        
    }
}
