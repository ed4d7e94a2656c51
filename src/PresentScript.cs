/*
 * Offers a free currency gift every three hours, tracked through the PlayerPrefs keys timeOld and
 * oldDay, which hold the last gift's packed hour-and-minute and day of year. Each fixed step,
 * Time() decides availability and writes the countdown. While a gift is available the box pulses
 * and its collider is on, and a press starts GivePresent. That coroutine awards a random amount,
 * saves the new time, shows "+ amount" for 0.8 s, then schedules the ready notification.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

#pragma warning disable 0618

public class PresentScript : MonoBehaviour {

	public GameObject Interstitial;


	public Text timer;



	public Sprite spriteDefault;

	public GameObject present;
	public GameObject notifier;
	public GoogleAnalyticsV4 googleAnalytics;

	private bool presentAvailable;
	private int priceCount;
	private int priceAmount;
	/// <summary>
	/// Packed HHMM gap: 300 is three hours, so a gift at 1430 frees the next at 1730.
	/// </summary>
	private int nextOne = 300;

	/// <summary>
	/// Both hold clock time as hour * 100 + minute, e.g. 14:30 as 1430.
	/// </summary>
	private int timeOld;
	private int timeNow;

	private int oldDay;

	private bool size;
	private bool sizeMe;
	private bool pressed;
	private float mySize = 1;

	private Color newColor;

	// Use this for initialization
	void OnEnable () {


		StartCoroutine (shouldSize ());
		presentAvailable = true;
		pressed = false;
		timer.GetComponent<TextMesh>().fontSize = 35;
	}
	
	void FixedUpdate () {
		

		priceCount = PlayerPrefs.GetInt ("priceCount");


		// The timer copies the box's colour each step, so both fade together.
		newColor = present.GetComponent<SetColorScript> ().newColor;

		timer.GetComponent<TextMesh>().color = newColor;

		Time ();


		if (pressed == true) {

			timer.GetComponent<TextMesh>().fontSize = 55;
			timer.GetComponent<TextMesh>().text = "+ " + priceAmount.ToString ();
		} else {

			if(presentAvailable == true){
				timer.GetComponent<TextMesh>().fontSize = 35;
			}

			if(presentAvailable == false){
				timer.GetComponent<TextMesh>().fontSize = 36;
			}
		}


		if (presentAvailable == true) {

			reSize ();
			present.GetComponent<SetColorScript> ().newColor.a = 1;
			timer.GetComponent<TextMesh>().text = "FREE GIFT!";
		
			present.GetComponent<CircleCollider2D>().enabled = true;

			// givePresent stores the current time, so the next Time() call marks the gift
			// unavailable and a still-pressed button starts no second award.
			if(present.GetComponent<ButtonScript>().pressed){
				StartCoroutine(GivePresent());

			}

		}

	}

	void Achievments(){
		PlayerPrefs.SetInt ("A12", 1);
		GameObject.Find ("Achievments").GetComponent<AchievmentScript>().A13 ();
		GameObject.Find ("Achievments").GetComponent<AchievmentScript>().A14 ();
	}

	void Time() {

		timeOld = PlayerPrefs.GetInt ("timeOld");
		// DateTime.Now is local time, so the wait follows the device clock.
		timeNow = System.DateTime.Now.Hour * 100 + System.DateTime.Now.Minute;
		oldDay = PlayerPrefs.GetInt ("oldDay");
		// For a gift taken from 21:00 on, the sum reaches 2400 or more and can't be met, so that
		// gift waits for the day of year to change.
		if (timeNow >= timeOld + nextOne  || oldDay != System.DateTime.Now.DayOfYear) {

			presentAvailable = true;

		} else {

			presentAvailable = false;

			present.GetComponent<SpriteRenderer>().sprite = spriteDefault;

			present.GetComponent<CircleCollider2D>().enabled = false;
			// Packed times are turned into minutes first. Example: gift taken at 1430, now 1600:
			// 1050 − 960 = 90 min left, shown as "1H".
			int newGiftRealMin = (timeOld / 100 * 60 + timeOld % 100 + 180) - (timeNow / 100 * 60 + timeNow % 100);
			// Over 150 minutes left shows 3H, 91–150 shows 2H, 59–90 shows 1H, and under 59 shows
			// the exact minutes.
			if(newGiftRealMin <= 150){
				present.GetComponent<SpriteRenderer>().sprite  = spriteDefault;
			timer.GetComponent<TextMesh>().text = "NEXT GIFT IN \n 2H" ;
				present.GetComponent<SetColorScript> ().newColor.a = 0.2f;
			if(newGiftRealMin <= 90){
					present.GetComponent<SpriteRenderer>().sprite  = spriteDefault;
				timer.GetComponent<TextMesh>().text = "NEXT GIFT IN \n" + "1H" ;
				present.GetComponent<SetColorScript> ().newColor.a = 0.2f;
					if(newGiftRealMin < 59){
						present.GetComponent<SpriteRenderer>().sprite = spriteDefault;
						timer.GetComponent<TextMesh>().text = "NEXT GIFT IN \n" + newGiftRealMin + " min" ;
						present.GetComponent<SetColorScript> ().newColor.a = 0.2f;
					}
					}


			}else{
				present.GetComponent<SpriteRenderer>().sprite = spriteDefault;
				timer.GetComponent<TextMesh>().text = "NEXT GIFT IN \n 3H" ;
				present.GetComponent<SetColorScript> ().newColor.a = 0.2f;
			
			}
		
		}

		
		
		
	}

	void givePresent (){
		googleAnalytics.LogEvent ("Presents","GetPresent", "Amount", 1);
		// Random.Range with ints excludes the max, so price is 1–4 and the sub-rolls are 1–3 or
		// 1–10. Overall, 50 comes with chance 1/6, 100 with 1/40, and otherwise 25.
		int price = Random.Range (1, 5);

		if (price == 1) {
			int currency = PlayerPrefs.GetInt ("currency");
			currency += 25;
			PlayerPrefs.SetInt ("currency", currency);
			priceAmount = 25;
		}
		if (price == 2) {
			int priceNew = Random.Range(1, 4);
			if(priceNew == 1){
			int currency = PlayerPrefs.GetInt ("currency");
			currency += 50;
			PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 50;
			}else{
				int currency = PlayerPrefs.GetInt ("currency");
				currency += 25;
				PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 25;
			}

		}

		if (price == 3) {

			int priceNew = Random.Range(1, 4);
			if(priceNew == 1){
				int currency = PlayerPrefs.GetInt ("currency");
				currency += 50;
				PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 50;
			}else{
				int currency = PlayerPrefs.GetInt ("currency");
				currency += 25;
				PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 25;
			}
		}

		if (price == 4) {
		
			int priceNew = Random.Range(1, 11);
			if(priceNew == 1){
				int currency = PlayerPrefs.GetInt ("currency");
				currency += 100;
				PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 100;
			}else{
				int currency = PlayerPrefs.GetInt ("currency");
				currency += 25;
				PlayerPrefs.SetInt ("currency", currency);
				priceAmount = 25;
			}

		}
		Achievments ();
		
		timeOld = System.DateTime.Now.Hour * 100 + System.DateTime.Now.Minute;
		PlayerPrefs.SetInt ("timeOld", timeOld);

		oldDay = System.DateTime.Now.DayOfYear;
		PlayerPrefs.SetInt ("oldDay", oldDay);
		// The first gift ever only sets presStart; later gifts show an interstitial ad.
		int presStart = PlayerPrefs.GetInt ("presStart");
		if (presStart == 1) {
			Interstitial.GetComponent<UnityAdInterstitial>().Interstitial ();
		} else {

			PlayerPrefs.SetInt ("presStart",1 );
		}

		presentAvailable = false;

	}


	
	void reSize() {
		
		
		// While sizeMe is on, scale swings between about 0.7 and 1 in steps of 0.02 per call;
		// otherwise it holds its current value.
		if (sizeMe == true) {
			if (mySize <= 0.7f)
			
				size = true;
			else if (mySize >= 1) 
			size = false;
			
			
			
			
			if (size == true) {
				present.transform.localScale = new Vector3 (mySize, mySize, mySize);
				mySize = mySize + 0.02f;
				
			} else if (size == false) {
				present.transform.localScale = new Vector3 (mySize, mySize, mySize);
				mySize = mySize - 0.02f;
				
			}
			
			
		} else {
			present.transform.localScale = new Vector3 (mySize, mySize, mySize);
		}
		
	}

	/// <summary>
	/// Alternates one second of pulsing with one second still, restarting itself to loop while the
	/// object stays active.
	/// </summary>
	IEnumerator shouldSize(){
		
		sizeMe = true;
		yield return new WaitForSeconds (1f);
		sizeMe = false;
		yield return new WaitForSeconds (1f);
		StartCoroutine (shouldSize ());
	}

	IEnumerator GivePresent() {

		givePresent ();
		pressed = true;
		present.GetComponent<Animator>().SetBool("open", true);

		// For 0.8 s the timer shows "+ amount" at the larger font, before the button and animator
		// reset.
		yield return new WaitForSeconds (0.8f);
		pressed = false;
		present.GetComponent<Animator>().SetBool("open", false);
		present.GetComponent<ButtonScript>().pressed = false;

		presentAvailable = false;
		notifier.GetComponent<PushNotifierScript>().PresentNotification ();


	}
}
