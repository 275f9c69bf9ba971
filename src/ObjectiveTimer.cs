/*
 * Counts down to the next daily mission reset on two UI texts and saves the reset moment in
 * PlayerPrefs as a string. Start loads that moment. StartObjectiveTimer runs a coroutine that
 * updates the texts each frame until the moment passes, then moves it to the next day, saves it
 * and starts itself again. At stored level 20 or above, it sets a completion flag instead. Pausing
 * schedules a local notification for the reset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ObjectiveTimer : MonoBehaviour {

	private DateTime nextDay;
	private string nextDayInString;
	public Text objectiveTimerText, pauseObjectiveTimerText;
	private ObjectiveScript _objScript;
	private TimeSpan sleepTimer;
	// Use this for initialization
	void Start () {
		_objScript = GetComponent<ObjectiveScript>();
		// With no saved value the default is now, so the first countdown ends at once and sets the
		// next reset; if parsing fails, nextDay stays DateTime.MinValue with the same result.
		nextDayInString = PlayerPrefs.GetString("nextDayInString",DateTime.Now.ToString());
		DateTime.TryParse(nextDayInString, out nextDay);
	}

	public void StartObjectiveTimer(){
		if (PlayerPrefs.GetInt ("Objective_GameOn", 0) == 1) {
			// Stopping earlier countdowns keeps a single coroutine writing the texts.
			StopAllCoroutines ();
		}
		StartCoroutine (StartTimer ());
	}

	IEnumerator StartTimer(){
		if (PlayerPrefs.GetInt ("Objective_currentLevel", 1) < 20) {
			while (System.DateTime.Compare (nextDay, System.DateTime.Now) > 0) {
				System.TimeSpan difference = nextDay - System.DateTime.Now;
				int hours = (int)difference.TotalHours;
				string timerText = string.Empty;
				// Pads to two digits, e.g. 5 h 7 min gives "05:07", 12 h 7 min gives "12:07",
				// under one minute shows "00:01"; hours come from TotalHours, so 30 h shows "30".
				if(hours <= 0 && difference.Minutes <= 0)
					timerText ="00:01";
				else if (hours < 10 && difference.Minutes < 10)
					timerText = "0" + hours + ":0" + difference.Minutes;
				else if (difference.Minutes < 10)
					timerText = hours + ":0" + difference.Minutes;
				else if (hours < 10)
					timerText = "0" + hours + ":" + difference.Minutes;
				else 
					timerText = hours + ":" + difference.Minutes;
				objectiveTimerText.text = "NEW MISSIONS IN : " + timerText;
				pauseObjectiveTimerText.text = "NEW MISSIONS IN : " + timerText;
				yield return null;
			}
			// The next reset is 11:00 tomorrow, local time.
			nextDay = System.DateTime.Now.Date.AddDays (1).AddHours(11);
			nextDayInString = nextDay.ToString ();
			PlayerPrefs.SetString ("nextDayInString", nextDayInString);
			PlayerPrefs.Save ();
			StartCoroutine(StartTimer());
		} else {
			if(PlayerPrefs.GetInt("Objective_AllComplete",0) == 0)
			PlayerPrefs.SetInt("Objective_AllComplete",1);
		}
		yield return null;
	}

	void OnApplicationPause(bool pause){
		DateTime.TryParse(nextDayInString, out nextDay);
		// One minute is subtracted so the notification fires a minute before the reset; spans that
		// are not positive are not scheduled.
		sleepTimer = nextDay - System.DateTime.Now.AddMinutes(1);

		if (PlayerPrefs.GetInt ("NeedNotificationForObjectives", 0) == 0) {
			if (pause) {
				if (sleepTimer.TotalSeconds > 0) {
					Notify.instance.ScheduleNotification (2, Mathf.Abs ((float)sleepTimer.TotalSeconds), "One More Run", "New objectives available! Play now and win nifty rewards!");
				}
			} else {
				Notify.instance.CancelNotification (2);
			}
		}
	}
}
