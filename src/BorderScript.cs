/*
 * Rotating hazard that spins each physics step and ends the run when either player tag touches it.
 * It deactivates itself once the player is more than 25 units above it or the engine object is
 * off. Objects on layer 11 re-read their colour from the stored "H" RGB values every step.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour {
    public float speed;
    public GameObject player;
    public GameObject Engine;
    public GameObject Continue;
    Color newColor;
    float red;
    float green;
    float blue;
    public GameObject Lifebar;

    void FixedUpdate()
    {
            transform.Rotate(Vector3.forward * speed * Time.deltaTime);
            // For example, a player at y 130 and a border at y 104 give 26, which is over 25, so
            // the border switches off.
            if ((player.transform.position.y - gameObject.transform.position.y) > 25 || !Engine.activeSelf)
            {
                gameObject.SetActive(false);
            }

            if (gameObject.layer == 11)
            {
                red = PlayerPrefs.GetFloat("redH");
                green = PlayerPrefs.GetFloat("greenH");
                blue = PlayerPrefs.GetFloat("blueH");
                // Stored components run from 0 to 255 while Color expects 0 to 1, hence the
                // division.
                newColor = new Color(red / 255, green / 255, blue / 255, 1);
                GetComponent<Renderer>().material.color = newColor;
            }
    }

    void OnTriggerEnter(Collider Player)
    {
        if (Player.gameObject.tag == "playerBlue")
        {
            Death();
        }

        if (Player.gameObject.tag == "playerPink")
        {
            Death();
        }
    }

    /// <summary>
    /// The order is: player death handling, then the continue screen, then the engine stops.
    /// Stopping the engine also makes every border that references it disable itself on its next
    /// step.
    /// </summary>
    private void Death()
    {
        player.GetComponent<TouchControls>().death();
        Continue.SetActive(true);
        Engine.SetActive(false);
    }
}
