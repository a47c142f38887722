/*
 * Pays a daily streak reward once per calendar day. It turns today's date into a day-of-year
 * number and compares it with three saved values: the streak start, the count of rewarded days and
 * the last day handled. It then either pays a growing coin bonus and shows a message or restarts
 * the streak. All of this state lives in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class Date : MonoBehaviour
{
	int day;
	int dayEnd;
	int allDay;
	int dayNow;
	int monthNow;
	int yearNow;
	int dailyCompleteCount;

	Player player;
	MissionCompletedText message;

	int january = 31;
	int february = 28;
	int march = 31;
	int april = 30;
	int may = 31;
	int june = 30;
	int july = 31;
	int august = 31;
	int september = 30;
	int october = 31;
	int november = 30;

	void Awake()
	{
		message = GameObject.Find ("MissionCompletedText").GetComponent<MissionCompletedText> ();
		player = GameObject.Find ("Player").GetComponent<Player> ();
	}

	void Start ()
	{
		dayNow = int.Parse (System.DateTime.Now.ToString ("dd"));
		monthNow = int.Parse (System.DateTime.Now.ToString ("MM"));
		yearNow = int.Parse (System.DateTime.Now.ToString ("yyyy"));

		if(yearNow % 4 == 0) 
		{
			february = 29;
		}

		// Day of year is the days of all earlier months plus today's date, e.g. 5 March in a
		// non-leap year gives 31 + 28 + 5 = 64.
		switch (monthNow) 
		{
		case 1:
			allDay = dayNow;
			break;

		case 2:
			allDay = january + dayNow;
			break;

		case 3:
			allDay = january + february + dayNow;
			break;

		case 4:
			allDay = january + february + march + dayNow;
			break;

		case 5:
			allDay = january + february + march + april +  dayNow;
			break;

		case 6:
			allDay = january + february + march + april + may + dayNow;
			break;

		case 7:
			allDay = january + february + march + april + may + june +  dayNow;
			break;

		case 8:
			allDay = january + february + march + april + may + june + july + dayNow;
			break;

		case 9:
			allDay = january + february + march + april + may + june + july + august +  dayNow;
			break;

		case 10:
			allDay = january + february + march + april + may + june + july + august + september + dayNow;
			break;

		case 11:
			allDay = january + february + march + april + may + june + july + august + september + october +  dayNow;
			break;

		case 12:
			allDay = january + february + march + april + may + june + july + august + september + october + november + dayNow;
			break;
		}

		day = PlayerPrefs.GetInt ("DailyQuest");

		// Zero means no saved streak start, so today becomes the start.
		if(day == 0) 
		{
			day = allDay;
			PlayerPrefs.SetInt ("DailyQuest", day);
		}

		// A streak begun last year counts its first day back from this year's first day.
		if(allDay < day)
		{
			day -= (yearNow - 1) % 4 == 0 ? 366 : 365;
		}

		dailyCompleteCount = PlayerPrefs.GetInt ("DailyCompleteCount");

		dayEnd = PlayerPrefs.GetInt ("DayEnd");

		// DayEnd equal to today means today was already handled, so later scene starts on the same
		// day do nothing.
		if(dayEnd != allDay)
		{
			// The streak goes on only if today is exactly the start plus the days rewarded so far:
			// start 100 with count 1 pays on day 101, while day 102 falls to NewDay.
			if(allDay == day + dailyCompleteCount)
			{
				StartCoroutine (GetCoins ());
				// This increment runs before GetCoins reads the count, because the coroutine waits
				// first; a first run with count 0 therefore pays for count 1.
				dailyCompleteCount ++;
				PlayerPrefs.SetInt ("DailyCompleteCount", dailyCompleteCount);
				dayEnd = allDay;
				PlayerPrefs.SetInt ("DayEnd", dayEnd);
			}

			else
			{
				NewDay ();
			}
		}
	}

	/// <summary>
	/// Restarts the streak today with count 1 and marks today as handled; no coins are paid for
	/// this day.
	/// </summary>
	void NewDay ()
	{
		day = allDay;
		dailyCompleteCount = 1;
		dayEnd = allDay;
		PlayerPrefs.SetInt ("DayEnd", dayEnd);
		PlayerPrefs.SetInt ("DailyQuest", day);
		PlayerPrefs.SetInt ("DailyCompleteCount", dailyCompleteCount);
	}

	IEnumerator GetCoins ()
	{
		yield return new WaitForSeconds(0.5f);

		// Pays 50 per streak day, e.g. day 3 gives 150, and stays at 250 from day 5 on.
		switch (dailyCompleteCount) 
		{
		case 1:
			player.coin += 50;
			break;
		case 2:
			player.coin += 100;
			break;
		case 3:
			player.coin += 150;
			break;
		case 4:
			player.coin += 200;
			break;
		case 5:
			player.coin += 250;
			break;
		}

		if(dailyCompleteCount > 5) 
		{
			player.coin += 250;
		}

		yield return new WaitForSeconds(1f);
		message.MessageEnabled ("Daily challenge", "Completed");
	}
}
