/*
 * Replaces the app's two reminder notifications each time the component starts: it cancels ids 1
 * and 2 and then schedules them again.
 */
using UnityEngine;
using Prime31;

public class LocalNotificationManager : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		EtceteraAndroid.cancelNotification (1);
		EtceteraAndroid.cancelNotification (2);
		ScheduleNotification ();
	}
	
	void ScheduleNotification ()
	{
		// The delay is 24*1*60*60 = 86400 seconds, which is one day, and the second delay is two
		// days. Reusing ids 1 and 2 means each start replaces the pending reminders instead of
		// adding more.
		EtceteraAndroid.scheduleNotification (24 * 1 * 60 * 60, "Star Tattoo Designer", "Go be the Tattoo Artist!", "More customers await you!", string.Empty, "small_icon", "large_icon", 1);
		EtceteraAndroid.scheduleNotification (24 * 2 * 60 * 60, "Star Tattoo Designer", "Go be the Tattoo Artist!", "More customers await you!", string.Empty, "small_icon", "large_icon", 2);
	}
}
