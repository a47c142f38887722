/*
 * Tracks the three missions of the current stage, shows their texts and check marks, and moves to
 * the next stage once all three are done. Progress is kept in PlayerPrefs: "Mission" holds the
 * stage number, and the three IntMission keys hold one flag (0 or 1) per mission, so progress
 * carries over between runs. Awake finds the scene objects, and Start loads the prefs and the
 * localized strings. Each frame, Update picks the stage's texts and tests its goals against
 * Player, Score and ShieldTime. For each goal that is met or already flagged, it calls MissionOne,
 * MissionTwo or MissionThree, which show the completion message only on the first hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompleteMission : MonoBehaviour 
{
	bool oneFlip;

	int mission;
	int highScore;

	int intMissionOne;
	int intMissionTwo;
	int intMissionThree;

	string language;
	string textOne;
	string textTwo;
	string textThree;
	/// <summary>
	/// Default message text; it stays in English when the stored language is neither English nor
	/// Russian.
	/// </summary>
	string missionCompleted = "Mission completed";

	Text textMissionOne;
	Text textMissionTwo;
	Text textMissionThree;

	Image okOne;
	Image okTwo;
	Image okThree;

	Score score;

	Color color;
	Color colorStart;
	Player player;
	MagnetTime magnet;
	ShieldTime shield;
	MissionCompletedText message;

	void Awake ()
	{	
		// Each named object must be in the scene when Awake runs, because GameObject.Find returns
		// null otherwise and the GetComponent call then throws.
		message = GameObject.Find ("MissionCompletedText").GetComponent<MissionCompletedText>();
		shield = GameObject.Find ("ShieldTime").GetComponent<ShieldTime>();
		magnet = GameObject.Find ("MagnetTime").GetComponent<MagnetTime>();

		player = GameObject.Find ("Player").GetComponent<Player> ();
		score = GameObject.Find ("Score").GetComponent<Score> ();

		textMissionOne = GameObject.Find ("Mission_Text_1").GetComponent<Text>();
		textMissionTwo = GameObject.Find ("Mission_Text_2").GetComponent<Text>();
		textMissionThree = GameObject.Find ("Mission_Text_3").GetComponent<Text>();

		okOne = GameObject.Find ("checkmark1").GetComponent<Image> ();
		okTwo = GameObject.Find ("checkmark2").GetComponent<Image> ();
		okThree = GameObject.Find ("checkmark3").GetComponent<Image> ();
	}

	void Start () 
	{
		language = PlayerPrefs.GetString ("Language");
		// The best score is keyed by the scene name and read only once, so a score beaten during
		// this run does not move the target of the high-score missions.
		highScore = PlayerPrefs.GetInt ("HighScore" + Application.loadedLevelName);
		mission = PlayerPrefs.GetInt ("Mission");

		switch (language) 
		{
		case "English":
			
			missionCompleted = "Mission completed";
			break;
		
		case "Russian":
			
			missionCompleted = "Задача выполнена";
			break;
		}

		// A missing key reads as 0, so a first run starts at stage 1 and writes that value back.
		if (mission == 0) 
		{
			mission = 1;
			PlayerPrefs.SetInt ("Mission", mission);
		}

		intMissionOne = PlayerPrefs.GetInt ("IntMissionOne");
		intMissionTwo = PlayerPrefs.GetInt ("IntMissionTwo");
		intMissionThree = PlayerPrefs.GetInt ("IntMissionThree");

		// Dim color for the text of a finished mission; colorStart keeps the label's original
		// color so the stage advance can restore it.
		color = new Color (0.3462911f, 0.4107153f, 0.4485294f);
		colorStart = textMissionOne.color;
	}

	void Update  ()
	{ 
		// The stage is re-read each frame, so a value written to PlayerPrefs, including the
		// advance below, takes effect on the next frame.
		mission = PlayerPrefs.GetInt ("Mission");

		// Only stages 1 to 6 are handled; any other value matches no case, so no goals are tested
		// and the texts keep their last values. Texts are set before the goal checks because
		// MissionOne, MissionTwo and MissionThree pass them to the completion message.
		switch (mission) 
		{
		case 1:

			switch (language) 
			{
			case "English":

				textOne = "Collect 300 coins";
				textTwo = "Score 1500 points";
				textThree = "Make 1 flip";
				break;
			
			case "Russian":

				textOne = "Соберите 300 монет";
				textTwo = "Проедьте 1500 метров";
				textThree = "Сделайте сальто";
				break;
			}

			// The "flag == 1" part re-applies a goal finished earlier, possibly in a previous run,
			// so its check mark and dim color come back each frame without a second message.
			if (player.coin >= 300 || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (score.score >= 1500 || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			if (player.flipMission >= 1 || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;

		case 2:

			switch (language) 
			{
			case "English":

				textOne = "Make Air time";
				textTwo = "Use nitro";
				textThree = "Beat your own High Score";
				break;

			case "Russian":

				textOne = "Продержитесь 4 секунды в воздухе";
				textTwo = "Используйте нитро";
				textThree = "Побейте свой старый рекорд";
				break;
			}

			if (player.oneAirTime || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (player.acceleration || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			// The comparison is strict: tying the stored best, such as 1500 against 1500, does not
			// complete the goal.
			if (score.score > highScore || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;

		case 3:

			switch (language) 
			{
			case "English":

				textOne = "Use shield";
				textTwo = "Make huge jump";
				textThree = "Score 3000 points";
				break;

			case "Russian":

				textOne = "Используйте щит";
				textTwo = "Высоко взлетите";
				textThree = "Проедьте 3000 метров";
				break;
			}

			if (shield.shieldCount >= 1 || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (player.oneHugeJump == false || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			if (score.score >= 3000 || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;

		case 4:

			switch (language) 
			{
			case "English":

				textOne = "Collect 1500 coins";
				textTwo = "Make 3 flips";
				textThree = "Score 3500 points";
				break;

			case "Russian":

				textOne = "Соберите 1500 монет";
				textTwo = "Сделайте 3 сальто";
				textThree = "Проедьте 3500 метров";
				break;
			}

			if (player.coin >= 1500 || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (player.flipMission >= 3 || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			if (score.score >= 3500 || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;

		case 5:

			switch (language) 
			{
			case "English":

				textOne = "Make Longest flight";
				textTwo = "Use nitro";
				textThree = "Beat your own High Score";
				break;

			case "Russian":

				textOne = "Сделайте длинный полет";
				textTwo = "Используйте нитро";
				textThree = "Побейте свой старый рекорд";
				break;
			}

			if (player.oneFlight || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (player.acceleration || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			if (score.score > highScore || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;

		case 6:

			switch (language) 
			{
			case "English":

				textOne = "Fly to Mars";
				textTwo = "Maximum speed dial";
				textThree = "Score 4000 points";
				break;

			case "Russian":

				textOne = "Слетайте на марс";
				textTwo = "Разгонитесь до макс. скорости";
				textThree = "Проедьте 4000 метров";
				break;
			}

			// This goal is met just by playing in the scene named Mars.
			if (Application.loadedLevelName == "Mars" || intMissionOne == 1) 
			{
				MissionOne();
			}
			if (player.speedXAbs > 30 || intMissionTwo == 1) 
			{
				MissionTwo();
			}
			if (score.score >= 4000 || intMissionThree == 1) 
			{
				MissionThree();
			}

			break;
		}

		textMissionOne.text = textOne;
		textMissionTwo.text = textTwo;
		textMissionThree.text = textThree;

		// Once all three are done, the stage advances and the flags, checks and dim colors clear, so
		// the next frame tests the new stage's missions from scratch.
		if (intMissionOne == 1 && intMissionTwo == 1 && intMissionThree == 1) 
		{
			mission ++;
			PlayerPrefs.SetInt ("Mission", mission);

			intMissionOne = 0;
			intMissionTwo = 0;
			intMissionThree = 0;

			okOne.enabled = false;
			okTwo.enabled = false;
			okThree.enabled = false;
			textMissionOne.color = colorStart;
			textMissionTwo.color = colorStart;
			textMissionThree.color = colorStart;
		}

		// Flags are written only while the player is alive, so a goal first met after death stays
		// in memory but is not saved. Because the save runs on every live frame, earlier progress
		// is already stored.
		if (player.death == false) 
		{
			PlayerPrefs.SetInt ("IntMissionOne", intMissionOne);
			PlayerPrefs.SetInt ("IntMissionTwo", intMissionTwo);
			PlayerPrefs.SetInt ("IntMissionThree", intMissionThree);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Shows the completion message only when the flag changes from 0 to 1; later calls just keep
	/// the check mark on and the text dimmed. MissionTwo and MissionThree follow the same pattern
	/// for their own slots.
	/// </summary>
	void MissionOne ()
	{
		if (intMissionOne == 0) 
		{
			message.MessageEnabled (textOne, missionCompleted);
		}
		
		okOne.enabled = true;
		textMissionOne.color = color;
		intMissionOne = 1;
	}
	void MissionTwo ()
	{
		if (intMissionTwo == 0) 
		{
			message.MessageEnabled (textTwo, missionCompleted);
		}

		okTwo.enabled = true;
		textMissionTwo.color = color;
		intMissionTwo = 1;
	}
	void MissionThree ()
	{
		if (intMissionThree == 0) 
		{
			message.MessageEnabled (textThree, missionCompleted);
		}

		okThree.enabled = true;
		textMissionThree.color = color;
		intMissionThree = 1;
	}
}
