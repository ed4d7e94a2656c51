/*
 * Expanding ring effect that follows the object named "Players" vertically. Each frame it spins 3
 * degrees, grows 0.13, and blends from stored colour 1 to colour 2 while fading out. It destroys
 * itself once nearly transparent. The tag "Perfect" stretches the fade from 1.1 to 1.9 seconds.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour
{
    GameObject Player;
    Color color1;
    Color color2;
    float red;
    float green;
    float blue;
    float startTime;
    float duration = 1.1f;

    void OnEnable()
    {
        Player = GameObject.Find("Players");
        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        GetComponent<SpriteRenderer>().color = Color.white;
        startTime = Time.time;
        if (gameObject.tag == "Perfect")
        {
            // The duration is only ever raised here and never lowered again within this instance.
            duration = 1.9f;
        }
    }

    void Update()
    {
        gameObject.transform.localEulerAngles += new Vector3(0, 0, 3);
        // t runs from 0 to 1 over the duration, and SmoothStep clamps it, so alpha reaches 0 at
        // the full duration.
        float t = (Time.time - startTime) / duration;
        red = PlayerPrefs.GetFloat("red1");
        green = PlayerPrefs.GetFloat("green1");
        blue = PlayerPrefs.GetFloat("blue1");
        color1 = new Color(red / 255, green / 255, blue / 255, 1);
        red = PlayerPrefs.GetFloat("red2");
        green = PlayerPrefs.GetFloat("green2");
        blue = PlayerPrefs.GetFloat("blue2");
        color2 = new Color(red / 255, green / 255, blue / 255, 1);
        gameObject.transform.position = new Vector3(0, Player.transform.position.y, 0);
        transform.localScale += new Vector3(0.13f, 0.13f, 0.13f);
        GetComponent<SpriteRenderer>().color = new Color(Mathf.SmoothStep(color1.r, color2.r, t), Mathf.SmoothStep(color1.g, color2.g, t),
            Mathf.SmoothStep(color1.b, color2.b, t), Mathf.SmoothStep(1f, 0f, t));
        // Because SmoothStep eases out, alpha reaches 0.01 at about t = 0.94, which is roughly
        // 1.04 seconds at the default duration.
        if (GetComponent<SpriteRenderer>().color.a <= 0.01f)
        {
            Destroy(gameObject);
        }
    }
}
