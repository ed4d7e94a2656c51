/*
 * Debris piece. On enable it gets a random tilt within 40 degrees either way and a random speed of
 * 20 to 35 units per second. It then jumps to the player's x and y and takes colour 1 or 2 from
 * stored values according to its layer. After that it flies along its local up axis each physics
 * step.
 */
using UnityEngine;

public class ExplosionParts : MonoBehaviour {
    public GameObject myPart;
    public GameObject Player;
    float rndRot;
    float rndDir;
    float speed;
    float red;
    float green;
    float blue;
    Color newColor;

    void OnEnable()
    {
        rndDir = UnityEngine.Random.Range(-40f, 40f);
        speed = UnityEngine.Random.Range(20f, 35f);
        // Rotate adds to the current rotation, so a re-enabled part keeps its earlier tilt plus
        // the new one.
        transform.Rotate(new Vector3(0, 0, rndDir));
        transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, 0);
        SetColor();
    }

    void FixedUpdate () {
        transform.position += transform.up * speed * Time.deltaTime;
    }

    private void SetColor()
    {
        // Layer 8 uses the "1" colour keys and layer 9 the "2" keys; any other layer keeps its
        // sprite colour.
        if (myPart.layer == 8)
        {
            red = PlayerPrefs.GetFloat("red1");
            green = PlayerPrefs.GetFloat("green1");
            blue = PlayerPrefs.GetFloat("blue1");
            newColor = new Color(red / 255, green / 255, blue / 255, 1);
            myPart.GetComponent<SpriteRenderer>().color = newColor;
        }
        if (myPart.layer == 9)
        {
            red = PlayerPrefs.GetFloat("red2");
            green = PlayerPrefs.GetFloat("green2");
            blue = PlayerPrefs.GetFloat("blue2");
            newColor = new Color(red / 255, green / 255, blue / 255, 1);
            myPart.GetComponent<SpriteRenderer>().color = newColor;
        }
    }
}
