/*
 * Sets pressed 0.1 seconds after a click and clears it whenever the object is re-enabled, so it
 * can be polled as a one-shot click flag.
 */
using UnityEngine;
using System.Collections;

public class ButtonScript : MonoBehaviour {
    public bool pressed;

    void OnEnable()
    {
        pressed = false;
    }

    void OnMouseDown()
    {
        StartCoroutine(Pressed());
    }

    IEnumerator Pressed(){
        yield return new WaitForSeconds(0.1f);
        pressed = true;
    }
}
