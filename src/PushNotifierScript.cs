/*
 * Schedules device notifications: a gift-ready alert on request, and three comeback reminders on
 * each enable. A counter saved as "after" gives every run new reminder ids, so each run cancels
 * the previous run's three reminders before scheduling its own, five seconds apart.
 */
using UnityEngine;
using System.Collections;

public class PushNotifierScript : MonoBehaviour {

	private int after;


	void OnEnable () {
			
		after = PlayerPrefs.GetInt ("after");
	
		StartCoroutine(notifier());
	}





	/// <summary>
	/// Uses fixed id 1, which no reminder id can take, since those are always at least 2.
	/// </summary>
	public void PresentNotification() {


		LocalNotification.SendNotification (1, 10800, "Your FREE GIFT is ready!", "Claim it NOW!",
		                                              new Color (255, 255, 255, 255),
		                                              true,
		                                              true,
		                                              true,
		                                              "notify_icon_big",
		                                              LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);

	}


	IEnumerator notifier ()

	{
		// Example: a saved counter of 3 cancels ids 6, 21 and 42, and this run then schedules 8,
		// 28 and 56.
		if(after > 0){
			LocalNotification.CancelNotification (after * 2);
			LocalNotification.CancelNotification (after * 7);
			LocalNotification.CancelNotification (after * 14);
		}
		after ++;
		// Five-second waits separate the calls; if the object is disabled first, the coroutine
		// stops and the later reminders and the counter save are skipped.
		yield return new WaitForSeconds(5);


		LocalNotification.SendNotification (after * 2, 127800, "Don't slow down!", " The race isn't over yet!",
		                                              new Color (255, 255, 255, 255),
		                                              true,
		                                              true,
		                                              true,
		                                              "notify_icon_big",
		                                              LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		yield return new WaitForSeconds(5);
		
		
		LocalNotification.SendNotification (after * 7, 604800, "Mesmeracer continues!", " 3-2-1 GO!",
		                                    new Color (255, 255, 255, 255),
		                                    true,
		                                    true,
		                                    true,
		                                    "notify_icon_big",
		                                    LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		yield return new WaitForSeconds(5);


		LocalNotification.SendNotification (after * 14, 1209600, "Breaking News!", " Top driver disappeared from the track! Will he ever return?",
		                                    new Color (255, 255, 255, 255),
		                                    true,
		                                    true,
		                                    true,
		                                    "notify_icon_big",
		                                    LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);

		// Saving the counter last ties it to the ids just scheduled, which the next enable
		// cancels.
		PlayerPrefs.SetInt ("after", after);
		
		
	}
	
}
