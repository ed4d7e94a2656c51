/*
 * Animated banner showing the stored "addCurr" amount. It slides in from x -50 to the centre,
 * pulses the number's font size, then slides out to the right and sets adding. If the amount is 0,
 * the banner deactivates at once and the regular currency object is shown instead. The currency
 * object is also shown while sliding out and on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CurrencyTrapezScript : MonoBehaviour {
    public bool adding;
    bool moveOut;
    Vector3 start = new Vector3(-50f, 21.3f, 0f);
    Vector3 neutral = new Vector3(-0.001f, 21.3f, 0f);
    Vector3 end = new Vector3(50f, 21.3f, 0f);
    bool pulsating;
    int addCurr;
    public Text pcross;
    public GameObject tex1;
    public GameObject tex2;
    public GameObject currency;

    void OnEnable()
    {
        gameObject.transform.localPosition = start;
        pulsating = false;
        moveOut = false;
        tex1.GetComponent<SetColorScript>().newColor.a = 1;
        tex2.GetComponent<SetColorScript>().newColor.a = 1;
        // Read once per enable, so later changes to the key show only after the next enable.
        addCurr = PlayerPrefs.GetInt("addCurr");
        if (addCurr == 0)
        {
            currency.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            currency.SetActive(false);
        }
    }

    void FixedUpdate ()
    {
        tex1.GetComponent<SetColorScript>().newColor.a = 1;
        // The slide-in moves 0.6 per step, so from -50 it passes -0.001 after 84 steps (-50 + 84 ×
        // 0.6 = 0.4).
        if (gameObject.transform.localPosition.x <= neutral.x && !moveOut)
        {
            gameObject.transform.localPosition += new Vector3(0.6f, 0, 0);
        }
        else if (!pulsating)
        {
            // pulsating stops the coroutine from starting again on later steps; only OnEnable
            // resets it.
            StartCoroutine(pulsate());
        }

        if (moveOut)
        {
            // The slide-out moves 1.2 per step until the banner passes x 50, which takes 42 steps
            // from 0.4.
            if (gameObject.transform.localPosition.x <= end.x)
            {
                gameObject.transform.localPosition += new Vector3(1.2f, 0, 0);
                currency.SetActive(true);
            }
        }

        pcross.GetComponent<TextMesh>().text = addCurr.ToString();
    }

    IEnumerator pulsate ()
    {
        pulsating = true;
        // Ten grows of 2 points, a 0.2 second pause, then ten matching shrinks, so the font size
        // ends where it started.
        for (int i = 0; i < 10; i++)
        {
            pcross.GetComponent<TextMesh>().fontSize += 2;
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.2f);
        for (int j = 0; j < 10; j++)
        {
            pcross.GetComponent<TextMesh>().fontSize -= 2;
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.2f);
        moveOut = true;
        yield return new WaitForSeconds(0.5f);
        // adding becomes true 0.5 seconds after the slide-out begins; nothing here sets it back to
        // false.
        adding = true;
    }

    void OnDisable()
    {
        currency.SetActive(true);
    }
}
