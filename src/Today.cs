/*
 * Drives a five-slot daily row: it highlights the slot for the stored completion count, checks off
 * the slots before it, and checks the current slot when today's day number equals the stored
 * "DayEnd". Start reads DailyCompleteCount, DayEnd and Language from PlayerPrefs, computes the day
 * of the year from the system clock and saves it as "AllDay". Update redraws the labels and marks
 * every frame from the same values but re-reads only the language, so a language switch shows at
 * once while the count and day stay as read in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Today : MonoBehaviour
{
	/// <summary>
	/// Highlight color for the box of the current slot, set in the inspector.
	/// </summary>
	public Color color;

 	int dailyCompleteCount;
	int yearNow;
	int monthNow;
	int dayNow;
	int allDay;
	int dayEnd;

	string language;
	
	Text day1;
	Text day2;
	Text day3;
	Text day4;
	Text day5;

	Image box1;
	Image box2;
    Image box3;
    Image box4;
    Image box5;

	Image question1;
	Image question2;
	Image question3;
	Image question4;
	Image question5;

	Image check1;
	Image check2;
	Image check3;
	Image check4;
	Image check5;

	/// <summary>
	/// Month lengths used to add up the days before the current month. December's length is never
	/// needed, because the current month contributes dayNow.
	/// </summary>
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

	void Awake ()
	{
		day1 = GameObject.Find ("Day1").GetComponent<Text> ();
		day2 = GameObject.Find ("Day2").GetComponent<Text> ();
		day3 = GameObject.Find ("Day3").GetComponent<Text> ();
		day4 = GameObject.Find ("Day4").GetComponent<Text> ();
		day5 = GameObject.Find ("Day5").GetComponent<Text> ();
		
		box1 = GameObject.Find ("box1").GetComponent<Image> ();
		box2 = GameObject.Find ("box2").GetComponent<Image> ();
        box3 = GameObject.Find("box3").GetComponent<Image>();
        box4 = GameObject.Find("box4").GetComponent<Image>();
        box5 = GameObject.Find("box5").GetComponent<Image>();

        check1 = GameObject.Find ("check1").GetComponent<Image> ();
		check2 = GameObject.Find ("check2").GetComponent<Image> ();
		check3 = GameObject.Find ("check3").GetComponent<Image> ();
		check4 = GameObject.Find ("check4").GetComponent<Image> ();
		check5 = GameObject.Find ("check5").GetComponent<Image> ();

		question1 = GameObject.Find ("question1").GetComponent<Image> ();
		question2 = GameObject.Find ("question2").GetComponent<Image> ();
		question3 = GameObject.Find ("question3").GetComponent<Image> ();
		question4 = GameObject.Find ("question4").GetComponent<Image> ();
		question5 = GameObject.Find ("question5").GetComponent<Image> ();
	}

	void Start () 
	{
		dailyCompleteCount = PlayerPrefs.GetInt ("DailyCompleteCount");
		dayEnd = PlayerPrefs.GetInt ("DayEnd");
		language = PlayerPrefs.GetString ("Language");

		dayNow = int.Parse (System.DateTime.Now.ToString ("dd"));
		monthNow = int.Parse (System.DateTime.Now.ToString ("MM"));
		yearNow = int.Parse (System.DateTime.Now.ToString ("yyyy"));

		// Any year divisible by 4 gets a 29-day February here.
		if(yearNow %4 == 0)
		{
			february= 29;
		}

		// allDay is the day of the year, counting from 1 on 1 January, so it starts over each
		// year. For 3 March in a year divisible by 4 it is 31 + 29 + 3 = 63; in other years it is
		// 31 + 28 + 3 = 62.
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
            	allDay = january + february + march + april + dayNow;
			break;
		case 6:
            	allDay = january + february + march + april + may + dayNow;
			break;
		case 7:
            	allDay = january + february + march + april + may + june + dayNow;
			break;
		case 8:
            	allDay = january + february + march + april + may + june + july + dayNow;
			break;
		case 9:
            	allDay = january + february + march + april + may + june + july + august + dayNow;
			break;
		case 10:
            	allDay = january + february + march + april + may + june + july + august + september + dayNow;
			break;
		case 11:
            	allDay = january + february + march + april + may + june + july + august + september + october + dayNow;
			break;
		case 12:
            	allDay = january + february + march + april + may + june + july + august + september + october + november + dayNow;
			break;
		}

		// An unknown language leaves the labels as they were set in the scene.
		switch (language) 
		{
		case "Russian":

			day1.text = "День 1";
			day2.text = "День 2";
			day3.text = "День 3";
			day4.text = "День 4";
			day5.text = "День 5";

			break;
		case "English":

			day1.text = "Day 1";
			day2.text = "Day 2";
			day3.text = "Day 3";
			day4.text = "Day 4";
			day5.text = "Day 5";
			
			break;
        }

        // Saved on every start, so the key always holds the day of the latest start.
        PlayerPrefs.SetInt("AllDay", allDay);

		// Counts 0 and 1 both point at slot 1. For counts 2 to 5, the slot matching the count is
		// current and every slot before it is shown as done. The current slot gets its check only
		// when allDay equals dayEnd; for example, a count of 3 highlights box3, checks slots 1 and
		// 2, and checks slot 3 only on the day stored in DayEnd.
		switch (dailyCompleteCount) 
		{
		case 0:
			switch (language) 
			{
			case "Russian":

				day1.text = "Сегодня";

				break;
			case "English":

				day1.text = "Today";
			
				break;
			}

			box1.color = color;
			
			if (allDay == dayEnd) 
			{
				question1.enabled = false;
				check1.enabled = true;
			}

			break;
		case 1:
			switch (language) 
			{
			case "Russian":

				day1.text = "Сегодня";

				break;
			case "English":

				day1.text = "Today";
			
				break;
			}

			box1.color = color;

			if (allDay == dayEnd) 
			{
				question1.enabled = false;
				check1.enabled = true;
			}

			break;
		case 2:
			switch (language) 
			{
			case "Russian":

				day2.text = "Сегодня";
			
				break;
			case "English":

				day2.text = "Today";
						
				break;
			}

			box2.color = color;
			question1.enabled = false;
			check1.enabled = true;

			if (allDay == dayEnd) 
			{
				question2.enabled = false;
				check2.enabled = true;
			}
			break;
		case 3:
			switch (language) 
			{
			case "Russian":

				day3.text = "Сегодня";
			
				break;
			case "English":

				day3.text = "Today";
						
				break;
			}

			box3.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			
			if (allDay == dayEnd) 
			{
				question3.enabled = false;
				check3.enabled = true;
			}
			break;
		case 4:
			switch (language) 
			{
			case "Russian":

				day4.text = "Сегодня";
			
				break;
			case "English":

				day4.text = "Today";
						
				break;
			}
			
			box4.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;
			
			if (allDay == dayEnd) 
			{
				question4.enabled = false;
				check4.enabled = true;
			}
			break;
		case 5:
			switch (language) 
			{
			case "Russian":

				day5.text = "Сегодня";
			
				break;
			case "English":

				day5.text = "Today";
						
				break;
			}

			box5.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;
			question4.enabled = false;
			check4.enabled = true;
			
			if (allDay == dayEnd) 
			{
				question5.enabled = false;
				check5.enabled = true;
			}
			break;
		}

		// Counts above 5 match no case above: slot 5 becomes current and all five slots are
		// checked, whatever the day.
		if (dailyCompleteCount > 5) 
		{
			switch (language) 
			{
			case "Russian":

				day5.text = "Сегодня";
			
				break;
			case "English":

				day5.text = "Today";
						
				break;
			}

			box5.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;
			question4.enabled = false;
			check4.enabled = true;
			question5.enabled = false;
			check5.enabled = true;
		}
	}

	void Update () 
	{
		// Re-read each frame, so a language chosen elsewhere takes effect without reloading the
		// scene.
		language = PlayerPrefs.GetString ("Language");

		// All labels are reset to "Day N" each frame, and the current slot is relabeled "Today"
		// just below, so all five labels follow the current language.
		switch (language) 
		{
		case "Russian":

			day1.text = "День 1";
			day2.text = "День 2";
			day3.text = "День 3";
			day4.text = "День 4";
			day5.text = "День 5";

			break;
		case "English":

			day1.text = "Day 1";
			day2.text = "Day 2";
			day3.text = "Day 3";
			day4.text = "Day 4";
			day5.text = "Day 5";
			
			break;
		}
		
		// Applies the same rules as Start, using the count, allDay and dayEnd read there; changes
		// made to those PlayerPrefs keys during the scene are not seen here.
		switch (dailyCompleteCount) 
		{
		case 0:
			switch (language) 
			{
			case "Russian":

				day1.text = "Сегодня";

				break;
			case "English":

				day1.text = "Today";
			
				break;
			}
			
			box1.color = color;

			if (allDay == dayEnd) 
			{
				question1.enabled = false;
				check1.enabled = true;
			}
			break;
		case 1:
			switch (language) 
			{
			case "Russian":

				day1.text = "Сегодня";

				break;
			case "English":

				day1.text = "Today";
			
				break;
			}
			
			box1.color = color;
			
			if (allDay == dayEnd) 
			{
				question1.enabled = false;
				check1.enabled = true;
			}
			break;
		case 2:
			switch (language) 
			{
			case "Russian":

				day2.text = "Сегодня";
			
				break;
			case "English":

				day2.text = "Today";
						
				break;
			}
			
			box2.color = color;
			question1.enabled = false;
			check1.enabled = true;

			if (allDay == dayEnd) 
			{
				question2.enabled = false;
				check2.enabled = true;
			}
			break;
		case 3:
			switch (language) 
			{
			case "Russian":

				day3.text = "Сегодня";
			
				break;
			case "English":

				day3.text = "Today";
						
				break;
			}
			
			box3.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;

			if (allDay == dayEnd) 
			{
				question3.enabled = false;
				check3.enabled = true;
			}
			break;
		case 4:
			switch (language) 
			{
			case "Russian":

				day4.text = "Сегодня";
			
				break;
			case "English":

				day4.text = "Today";
						
				break;
			}
			
			box4.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;

			if (allDay == dayEnd) 
			{
				question4.enabled = false;
				check4.enabled = true;
			}
			break;
		case 5:
			switch (language) 
			{
			case "Russian":

				day5.text = "Сегодня";
			
				break;
			case "English":

				day5.text = "Today";
						
				break;
			}
			
			box5.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;
			question4.enabled = false;
			check4.enabled = true;

			if (allDay == dayEnd) 
			{
				question5.enabled = false;
				check5.enabled = true;
			}
			break;
		}

		if (dailyCompleteCount > 5) 
		{
			switch (language) 
			{
			case "Russian":

				day5.text = "Сегодня";
			
				break;
			case "English":

				day5.text = "Today";
						
				break;
			}
			
			box5.color = color;
			question1.enabled = false;
			check1.enabled = true;
			question2.enabled = false;
			check2.enabled = true;
			question3.enabled = false;
			check3.enabled = true;
			question4.enabled = false;
			check4.enabled = true;
			question5.enabled = false;
			check5.enabled = true;
		}
	}
}
