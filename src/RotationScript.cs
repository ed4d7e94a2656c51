    /*
     * Spins the object about its Z axis at speed degrees per second; objects tagged cubePink or
     * cubeBlue also pulse in scale between about 0.21 and 0.24, by 0.002 per frame.
     */
    using UnityEngine;

public class RotationScript : MonoBehaviour {

	public int speed;
	public float size = 0.2f;
	private bool addSize = true;
	
	// Update is called once per frame
	void Update () {

		Rotate ();
		if (gameObject.tag == "cubePink" || gameObject.tag == "cubeBlue") {
			changeSize ();
		}



		
	}

	void Rotate () {
		
		transform.RotateAround(transform.position, Vector3.forward, speed * Time.deltaTime);
	}

	void changeSize(){
		transform.localScale = new Vector3 (size, size, size);

		if (addSize) {
						size += 0.002f;
				} else {
						size -= 0.002f;
				}

		if (size >= 0.24) {
						addSize = false;
				}
		if (size < 0.21f) {
			addSize = true;
				}


	}
}
