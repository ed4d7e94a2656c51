/*
 * Click feedback: shrinks the button by 0.2 on each axis and restarts the shared "ButtonSound"
 * object by toggling it off and on. The size is restored 0.2 seconds later. OnEnable resets the
 * scale to oldSize, so a disable during the shrink leaves no lasting offset.
 */
using UnityEngine;
using System.Collections;

public class ButtonSoundScript : MonoBehaviour
{
    public GameObject Sound;
    public Vector3 oldSize;

    void OnEnable()
    {
        Sound = GameObject.Find("ButtonSound");
        transform.localScale = oldSize;
    }

    void OnMouseDown()
    {
        transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f);
        Sound.SetActive(false);
        Sound.SetActive(true);
        StartCoroutine(resize());	
    }

    IEnumerator resize()
    {
        yield return new WaitForSeconds(0.2f);
        transform.localScale += new Vector3(0.2f, 0.2f, 0.2f);
    }
}
