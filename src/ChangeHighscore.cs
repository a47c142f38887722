/*
 * Shows a level's saved high score on a TextMesh, with a label picked once from the saved
 * language.
 */
using UnityEngine;

public class ChangeHighscore : MonoBehaviour 
{
	public string levelName;

	string language;
	string text;

	int highscore;

	void Start () 
	{
		language = PlayerPrefs.GetString ("Language");
		highscore = PlayerPrefs.GetInt ("HighScore" + levelName);

		// Any other language leaves the label null, so only the number is shown.
		switch (language) 
		{
		case "English":
			text = "Highscore: ";
			break;

		case "Russian":
			text = "Рекорд: ";
			break;
		}
	}

	void Update () 
	{
		transform.GetComponent<TextMesh>().text = text + highscore;
	}
}
