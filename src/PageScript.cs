using UnityEngine;
using System.Collections;

/// <summary>
/// Shows three swipeable pages. A sideways swipe of over 30 pixels moves to the next or previous
/// page, wrapping at both ends, and each fixed step eases this object toward that page's offset and
/// highlights its indicator. A short delayed coroutine then activates only the current page.
/// </summary>
public class PageScript : MonoBehaviour {

	public GameObject pageS1;
	public GameObject pageS2;
	public GameObject pageS3;

	public GameObject page1;
	public GameObject page2;
	public GameObject page3;


	public float distance;
	/// <summary>
	/// Set after a swipe of over 30 pixels in any direction and cleared when the touch ends, so one
	/// touch turns at most one page.
	/// </summary>
	public bool hasSwiped;
	private int site;

	private Touch initialTouch = new Touch ();
	public bool left;
	public int page;


	void OnEnable() {


		left = false;
		page = 1;
		StartCoroutine ("activate");
	}

	void FixedUpdate () {
		foreach (Touch currTouch in Input.touches) {
			if (currTouch.phase == TouchPhase.Began) {
				initialTouch = currTouch;
			} else if (currTouch.phase == TouchPhase.Moved && hasSwiped == false) { 
				// Start minus current, so a finger moving left gives a positive deltaX, which
				// counts as left and advances the page.
				float deltaX = initialTouch.position.x - currTouch.position.x;
				float deltaY = initialTouch.position.y - currTouch.position.y;
				distance = Mathf.Sqrt ((deltaX * deltaX) + (deltaY * deltaY));
				bool swipedSideways = Mathf.Abs (deltaX) > Mathf.Abs (deltaY);

				if (distance > 30) {
					if (swipedSideways && deltaX > 0) {
						left = true;
						SetPagePos();
					} else if (swipedSideways && deltaX <= 0) {
						left = false;
						SetPagePos();
					} 
					hasSwiped = true;
				}
			} else if (currTouch.phase == TouchPhase.Ended) {
				initialTouch = new Touch ();
				hasSwiped = false;
			}
		}

		if (page == 1) {
			// Time.deltaTime here is the fixed step; at the default 0.02 s, each step closes 5% of
			// the gap.
			gameObject.transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (0, 0, 0), Time.deltaTime * 2.5f);
			pageS1.GetComponent<SetColorScript> ().newColor.a = 1;
			pageS2.GetComponent<SetColorScript> ().newColor.a = 0.3f;
			pageS3.GetComponent<SetColorScript> ().newColor.a = 0.3f;


		}

		if (page == 2) {
			gameObject.transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (-22.5f, 0, 0), Time.deltaTime * 2.5f);
			pageS1.GetComponent<SetColorScript> ().newColor.a = 0.3f;
			pageS2.GetComponent<SetColorScript> ().newColor.a = 1;
			pageS3.GetComponent<SetColorScript> ().newColor.a = 0.3f;


		}


		if (page == 3) {
			gameObject.transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (-45, 0, 0), Time.deltaTime * 2.5f);
			pageS1.GetComponent<SetColorScript> ().newColor.a = 0.3f;
			pageS2.GetComponent<SetColorScript> ().newColor.a = 0.3f;
			pageS3.GetComponent<SetColorScript> ().newColor.a = 1;

		}
	}

	void SetPagePos() {
		if (left == true) {
			page++;
			StartCoroutine ("activate");
		}
		if (left == false) {
			page--;
			StartCoroutine ("activate");
		}
			
		// The wrap runs before the coroutine reads page after its 0.05 s wait, so swiping left
		// from page 3 gives 4, which wraps to 1, and page 1 is shown.
		if (page <= 0) {
			page = 3;
		}
		if (page >= 4) {
			page = 1;
		}
	}

	IEnumerator activate(){
		yield return new WaitForSeconds (0.05f);
		if(page == 1){
			page1.SetActive (true);
			page2.SetActive (false);
			page3.SetActive (false);
		}
		if(page == 2){
			page1.SetActive (false);
			page2.SetActive (true);
			page3.SetActive (false);
		}
		if(page == 3){
			page1.SetActive (false);
			page2.SetActive (false);
			page3.SetActive (true);
		}
	}
	}
