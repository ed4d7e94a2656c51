/*
 * Tints a shop preview swatch from the values array on its Master's ShopButtonScript, picking
 * three entries by the swatch's layer. Layer 8 takes indices 0 to 2, layer 9 takes 3 to 5, layer
 * 10 takes 6 to 8 and layer 11 takes 9 to 11. This is the same layer-to-color mapping that
 * SetColor writes to PlayerPrefs for the in-game objects.
 */
using UnityEngine;

public class SetShopButtonColor : MonoBehaviour {

    public float red;
    public float green;
    public float blue;
    Color newColor;
    public GameObject Master;

    void Update () {

        

        if (gameObject.layer == 8)
        {
            red = Master.GetComponent<ShopButtonScript>().values[0];
            green = Master.GetComponent<ShopButtonScript>().values[1];
            blue = Master.GetComponent<ShopButtonScript>().values[2];
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }

        if (gameObject.layer == 9)
        {
            red = Master.GetComponent<ShopButtonScript>().values[3];
            green = Master.GetComponent<ShopButtonScript>().values[4];
            blue = Master.GetComponent<ShopButtonScript>().values[5];
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }
        if (gameObject.layer == 10)
        {
            red = Master.GetComponent<ShopButtonScript>().values[6];
            green = Master.GetComponent<ShopButtonScript>().values[7];
            blue = Master.GetComponent<ShopButtonScript>().values[8];
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }
        if (gameObject.layer == 11)
        {
            red = Master.GetComponent<ShopButtonScript>().values[9];
            green = Master.GetComponent<ShopButtonScript>().values[10];
            blue = Master.GetComponent<ShopButtonScript>().values[11];
            newColor = new Color(red / 255, green / 255, blue / 255, newColor.a);
        }

        // newColor starts with alpha 0 and is never reset, so the swatch fades in once over about
        // 50 frames at 0.02 each.
        if (newColor.a <= 1)
        {
            newColor.a += 0.02f;
        }


        GetComponent<Renderer>().material.color = newColor;

    }
}
