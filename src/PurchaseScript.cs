/*
 * On enable the popup jumps to y 100, then slides at 200 units per second to y -1.7; clicking
 * hides this object.
 */
using UnityEngine;

public class PurchaseScript : MonoBehaviour {

	public GameObject popUp;
	
	void OnEnable () {

		popUp.transform.localPosition = new Vector3 (1.0f, 100, 0);
	}


	void Update () {
		float step = 200 * Time.deltaTime;
		
		popUp.transform.localPosition = Vector3.MoveTowards (popUp.transform.localPosition, new Vector3(1,-1.7f,0), step);
		
		
	}
	
	void OnMouseDown(){
		
		gameObject.SetActive (false);
		
		
	}

}
