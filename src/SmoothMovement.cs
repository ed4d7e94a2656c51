/*
 * Slides the object in from 100 units left of target on each enable, easing across part of the
 * remaining gap every frame.
 */
using UnityEngine;

public class SmoothMovement : MonoBehaviour {

    public Vector3 target;
    public Vector3 oldMove;

    void OnEnable()
    {
        oldMove = target + new Vector3(-100, 0, 0);

        transform.localPosition = oldMove;


    }


    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, Time.deltaTime * 4.5f);

    
    }
}
