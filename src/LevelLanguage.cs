/*
 * Switches the pause texts and font to Russian when the saved language is Russian. Any other value
 * keeps the texts and font already set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLanguage : MonoBehaviour {

	public Font font;

	string language;

	Text restartText;
	Text resumeText;
	Text quitText;

	void Awake () 
	{
		restartText = GameObject.Find ("RestartText").GetComponent<Text> ();
		resumeText = GameObject.Find ("ResumeText").GetComponent<Text> ();
		quitText = GameObject.Find ("QuitText").GetComponent<Text> ();

		// The language is read in Awake and applied in Start, after all three Text lookups are
		// done.
		language = PlayerPrefs.GetString ("Language");
	}

	void Start () 
	{
		switch (language) 
		{

			case "Russian":

				restartText.text = 

					"Перезагрузка";

				resumeText.text = 

					"Продолжить";

				quitText.text = 

					"Финиш";

				restartText.font = quitText.font = resumeText.font = font;

				break;

		}
	}
}
