/*
 * Camera controller that eases toward a point above the player each physics step and recolours its
 * background from the stored "C" RGB values. SetCameraPos picks the vertical offset and, once the
 * score passes 50, slowly pulls the camera back. CameraShake adds a stored angle to the roll each
 * step and flips its sign every 3 seconds through the Change coroutine. Both read the shared
 * "score" PlayerPrefs value and whether the game object is active.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement2 : MonoBehaviour
{
    private Transform player;
    Vector3 newPos;
    public int playerPosY;
    int playerPosX;
    public GameObject title;
    public GameObject gameOver;
    public GameObject game;
    public GameObject shop;
    public GameObject inter;
    Color newColor;
    float red;
    float green;
    float blue;
    float rndAngle;
    bool change;
    float musicTime = 105;


    int score;

    void Start()
    {
        // Needs an object named "PlayerA" to exist when the component starts.
        player = GameObject.Find("PlayerA").transform;
        StartCoroutine(Change());
    }

    void FixedUpdate()
    {
        score = PlayerPrefs.GetInt("score");
        CameraShake();
        red = PlayerPrefs.GetFloat("redC");
        green = PlayerPrefs.GetFloat("greenC");
        blue = PlayerPrefs.GetFloat("blueC");
        newColor = new Color(red / 255, green / 255, blue / 255, 1);
        GetComponent<Camera>().backgroundColor = newColor;

        SetCameraPos();

        Vector3 newPos = new Vector3(0, player.position.y + playerPosY, transform.position.z);
        // Lerp with Time.deltaTime covers a fraction of the gap each step, about 0.02 of the
        // remaining distance at a 50 Hz physics rate, which gives a smooth lag.
        transform.position = Vector3.Lerp(transform.position, newPos, Time.deltaTime);
    }

    private void SetCameraPos()
    {
        if (game.activeSelf && game.GetComponentInChildren<GameEnginePart2>().counting)
        {
            playerPosY = 29;
        }
        else
        {
            playerPosY = 33;
        }

        if (game.activeSelf && score > 50)
        {
            // The camera moves 0.02 further back per step. From -10 that takes about 100 steps,
            // and the snap below clamps it to exactly -12 once it passes -11.99.
            if (gameObject.transform.position.z >= -11.99)
            {
                gameObject.transform.position += new Vector3(0, 0, -0.02f);
            }
            else
            {
                gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, -12);
            }
        }
        else
        {
            // Outside play, or at a score of 50 or below, depth returns to -10 at once.
            gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, -10);
        }
    }

    private void CameraShake()
    {
        // The threshold here is 50 inclusive, while the pull-back needs a score above 50.
        if (PlayerPrefs.GetInt("score") >= 50 && game.activeSelf)
        {
            if (change)
            {
                rndAngle = PlayerPrefs.GetFloat("rndAngle");
            }
            if (!change)
            {
                rndAngle = -PlayerPrefs.GetFloat("rndAngle");
            }
            // The angle is added rather than assigned, so the roll drifts one way for 3 seconds
            // and back the other way for the next 3.
            gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z + rndAngle);
        }
        else
        {
            // Leaving play or dropping below 50 resets the roll at once.
            gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Loops by starting a new copy of itself at the end: 3 seconds with change false, then 3
    /// seconds with it true.
    /// </summary>
    IEnumerator Change()
    {
        change = false;
        yield return new WaitForSeconds(3);
        change = true;
        yield return new WaitForSeconds(3);
        StartCoroutine(Change());
    }
}
